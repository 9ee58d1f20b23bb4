/*
 * Names a permission and exposes each grant of it to a user, a role or an org unit; every grant
 * also names a module.
 */
using Elvono.DataAccess;
using System.Collections.Generic;

namespace Elvono.Identity.Entities
{
    public class Permission : IdentityEntityBase
    {
        public Permission()
        {
            this.UserModulePermissions = new HashSet<UserModulePermission>();
            this.RoleModulePermissions = new HashSet<RoleModulePermission>();
            this.OrganizationUnitModulePermissions = new HashSet<OrgUnitModulePermission>();
        }

        public string Name { get; set; }

        /// <summary>
        /// The user and role grant collections have internal setters, so only this assembly can
        /// replace them; the org-unit collection can be replaced by any caller.
        /// </summary>
        public ICollection<UserModulePermission> UserModulePermissions { get; internal set; }

        public ICollection<RoleModulePermission> RoleModulePermissions { get; internal set; }

        public ICollection<OrgUnitModulePermission> OrganizationUnitModulePermissions { get; set; }
    }
}
