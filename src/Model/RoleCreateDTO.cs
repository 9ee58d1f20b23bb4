/*
 * Input model for creating a role; the name is required.
 */
using System.ComponentModel.DataAnnotations;


namespace Elvono.Identity.Model
{
    public class RoleCreateDTO
    {
        [Required]
        public string Name { get; set; }
    }
}
