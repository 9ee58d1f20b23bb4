/*
 * Repository for links between users, modules and permissions; it takes all of its data access
 * from the generic EF Core base.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;

using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class UserModulePermissionRepository : EFCoreRepositoryBase<UserModulePermission>, IUserModulePermissionRepository
    {
        public UserModulePermissionRepository(DbContext context) : base(context) { }
    }
}
