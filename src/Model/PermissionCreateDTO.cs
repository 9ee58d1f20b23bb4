/*
 * Input model for creating a permission; the name is required.
 */
using System.ComponentModel.DataAnnotations;


namespace Elvono.Identity.Model
{
    public class PermissionCreateDTO
    {
        [Required]
        public string Name { get; set; }
    }
}
