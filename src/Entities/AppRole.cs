/*
 * Extends the ASP.NET Core Identity role with integer keys and links each role to its module
 * permission grants; AppRoleClaim only fixes the key type.
 */
using Elvono.DataAccess;
using Microsoft.AspNetCore.Identity;
using System.Collections.Generic;

namespace Elvono.Identity.Entities
{
    public class AppRole : IdentityRole<int>, IEntity<int>
    {
        public AppRole()
        {
            this.RoleModulePermissions = new HashSet<RoleModulePermission>();
        }

        public ICollection<RoleModulePermission> RoleModulePermissions { get; set; }
    }

    public class AppRoleClaim : IdentityRoleClaim<int>
    {
    }
}
