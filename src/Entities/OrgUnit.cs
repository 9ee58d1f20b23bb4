/*
 * Models organisational units as a tree through ParentId, Parent and Childs. Users are attached to
 * units through OrgUnitUser rows, and units receive permissions on modules through
 * OrgUnitModulePermission rows.
 */
using Elvono.DataAccess;
using System.Collections.Generic;

namespace Elvono.Identity.Entities
{
    public class OrgUnit : IdentityEntityBase
    {
        public OrgUnit()
        {
            this.Childs = new HashSet<OrgUnit>();
            this.OrganizationUnitUsers = new HashSet<OrgUnitUser>();
            this.OrganizationUnitModulePermissions = new HashSet<OrgUnitModulePermission>();
        }

        public string Name { get; set; }

        /// <summary>
        /// Null marks a root unit.
        /// </summary>
        public int? ParentId { get; set; }

        public OrgUnit Parent { get; set; }

        public ICollection<OrgUnit> Childs { get; set; }

        public ICollection<OrgUnitUser> OrganizationUnitUsers { get; set; }

        public ICollection<OrgUnitModulePermission> OrganizationUnitModulePermissions { get; set; }
    }

    /// <summary>
    /// Join row pairing one user with one unit; a user reaches several units through
    /// AppUser.OrganizationUnitUsers.
    /// </summary>
    public class OrgUnitUser
    {
        public int UserId { get; set; }
        public AppUser User { get; set; }
        public int OrgUnitId { get; set; }
        public OrgUnit OrgUnit { get; set; }
    }

    /// <summary>
    /// Each row grants a unit one permission on one module; the same triple shape is used for user
    /// and role grants.
    /// </summary>
    public class OrgUnitModulePermission
    {
        public int OrgUnitId { get; set; }
        public OrgUnit OrgUnit { get; set; }

        public int ModuleId { get; set; }
        public AppModule Module { get; set; }
        public int PermissionId { get; set; }
        public Permission Permission { get; set; }
    }
}
