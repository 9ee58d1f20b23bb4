/*
 * Models an application module as a node in a tree through ParentId, Parent and Childs. Permission
 * grants made on the module to users, roles and org units hang off its three join collections.
 */
using Elvono.DataAccess;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elvono.Identity.Entities
{
    public class AppModule : IdentityEntityBase
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so a new module can take children and
        /// grants without null checks.
        /// </summary>
        public AppModule()
        {
            this.Childs = new HashSet<AppModule>();
            this.UserModulePermissions = new HashSet<UserModulePermission>();
            this.RoleModulePermissions = new HashSet<RoleModulePermission>();
            this.OrganizationUnitModulePermissions = new HashSet<OrgUnitModulePermission>();
        }

        public int? ParentId { get; set; }

        public AppModule Parent { get; set; }

        /// <summary>
        /// The name is capped at 256 characters.
        /// </summary>
        [MaxLength(256)]
        public string Name { get; set; }

        public ICollection<AppModule> Childs { get; set; }
        public ICollection<UserModulePermission> UserModulePermissions { get; internal set; }
        public ICollection<RoleModulePermission> RoleModulePermissions { get; internal set; }
        public ICollection<OrgUnitModulePermission> OrganizationUnitModulePermissions { get; set; }
    }
}
