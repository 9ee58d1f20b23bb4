/*
 * Input model for creating an org unit: a required name and an optional parent id.
 */
using System.ComponentModel.DataAnnotations;


namespace Elvono.Identity.Model
{
    public class OrgUnitCreateDTO
    {
        public int? ParentId { get; set; }
        [Required]
        public string Name { get; set; }
    }
}
