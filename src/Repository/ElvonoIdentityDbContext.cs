using Elvono.Identity.Entities;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Identity's tables with int keys, plus the module tree, the permissions, the org unit tree
    /// and the rows that link them. The host gives the options, such as the database.
    /// </summary>
    public class ElvonoIdentityDbContext : IdentityDbContext<AppUser, AppRole, int, AppUserClaim, AppUserRole, AppUserLogin, AppRoleClaim, AppUserToken>
    {
        public ElvonoIdentityDbContext(DbContextOptions<ElvonoIdentityDbContext> options) : base(options)
        {
        }

        public DbSet<AppModule> Modules { get; set; }

        public DbSet<Permission> Permissions { get; set; }

        public DbSet<OrgUnit> OrgUnits { get; set; }

        /// <summary>
        /// The link rows have no key of their own, so each gets a composite one.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);

            builder.Entity<OrgUnitUser>().HasKey(x => new { x.UserId, x.OrgUnitId });
            builder.Entity<UserModulePermission>().HasKey(x => new { x.UserId, x.ModuleId, x.PermissionId });
            builder.Entity<RoleModulePermission>().HasKey(x => new { x.RoleId, x.ModuleId, x.PermissionId });
            builder.Entity<OrgUnitModulePermission>().HasKey(x => new { x.OrgUnitId, x.ModuleId, x.PermissionId });
        }
    }
}
