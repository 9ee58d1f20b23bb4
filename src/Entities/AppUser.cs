/*
 * Extends the ASP.NET Core Identity user with integer keys, name and position fields, a reporting
 * line to a superordinate, and links to org units and to direct module permissions.
 */
using Elvono.DataAccess;
using Microsoft.AspNetCore.Identity;
using System.Collections.Generic;

namespace Elvono.Identity.Entities
{
    public class AppUser : IdentityUser<int>, IEntity<int>
    {
        public AppUser()
        {
            this.Subordinates = new HashSet<AppUser>();
            this.OrganizationUnitUsers = new HashSet<OrgUnitUser>();
            this.UserModulePermissions = new HashSet<UserModulePermission>();
        }

        public string ExternalUserId { get; set; }

        public string Firstname { get; set; }

        public string Surname { get; set; }

        public string PositionTitle { get; set; }

        /// <summary>
        /// Null means the user has no superordinate.
        /// </summary>
        public int? SuperordinateId { get; set; }

        public AppUser Superordinate { get; set; }

        /// <summary>
        /// Starts empty in the constructor, so it is non-null unless it is replaced.
        /// </summary>
        public ICollection<AppUser> Subordinates { get; set; }

        public ICollection<OrgUnitUser> OrganizationUnitUsers { get; set; }

        public ICollection<UserModulePermission> UserModulePermissions { get; set; }
    }

}
