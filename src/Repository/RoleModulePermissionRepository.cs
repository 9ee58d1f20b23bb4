/*
 * Repository for links between roles, modules and permissions; it takes all of its data access
 * from the generic EF Core base.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;

using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class RoleModulePermissionRepository : EFCoreRepositoryBase<RoleModulePermission>, IRoleModulePermissionRepository
    {
        public RoleModulePermissionRepository(DbContext context) : base(context) { }
    }
}
