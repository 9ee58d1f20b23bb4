/*
 * Join entity granting a role one permission on one module, holding both the keys and the
 * navigations.
 */
namespace Elvono.Identity.Entities
{
    public class RoleModulePermission
    {
        public int RoleId { get; set; }
        public AppRole Role { get; set; }

        public int ModuleId { get; set; }
        public AppModule Module { get; set; }
        public int PermissionId { get; set; }
        public Permission Permission { get; set; }
    }
}
