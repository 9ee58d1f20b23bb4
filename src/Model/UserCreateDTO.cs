/*
 * Input model for creating a user: email and user name are required, while phone, name parts,
 * position title and superordinate id are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Elvono.Identity.Model
{
    public class UserCreateDTO
    {
        [Required]
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        [Required]
        public string UserName { get; set; }

        public string Firstname { get; set; }
        public string Surname { get; set; }
        public string PositionTitle { get; set; }

        public int? SuperordinateId { get; set; }
    }
}
