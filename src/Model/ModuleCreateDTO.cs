/*
 * Input model for creating a module: a required name and an optional parent id.
 */
using System.ComponentModel.DataAnnotations;

namespace Elvono.Identity.Model
{
    public class ModuleCreateDTO
    {
        [Required]
        public string Name { get; set; }
        public int? ParentId { get; set; }
    }
}
