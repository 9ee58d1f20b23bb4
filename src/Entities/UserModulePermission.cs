/*
 * Join entity granting a single user one permission on one module, holding both the keys and the
 * navigations.
 */
namespace Elvono.Identity.Entities
{
    public class UserModulePermission
    {
        public int UserId { get; set; }
        public AppUser User { get; set; }

        public int ModuleId { get; set; }
        public AppModule Module { get; set; }
        public int PermissionId { get; set; }
        public Permission Permission { get; set; }
    }
}
