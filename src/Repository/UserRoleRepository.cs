/*
 * Repository for links between users and roles; it takes all of its data access from the generic
 * EF Core base.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;

using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class UserRoleRepository : EFCoreRepositoryBase<AppUserRole>, IUserRoleRepository
    {
        public UserRoleRepository(DbContext context) : base(context){ }
    }
}
