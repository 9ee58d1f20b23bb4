/*
 * Pairs a module with a permission, carrying both the ids and the mapped DTOs of each side.
 */
using Elvono.Identity.Entities;

namespace Elvono.Identity.Model
{
    public class ModulePermissionDTO
    {
        public int ModuleId { get; set; }
        public ModuleDTO Module { get; set; }
        public int PermissionId { get; set; }
        public PermissionDTO Permission { get; set; }
    }
}
