/*
 * Repository for application users; it takes all of its data access from the generic EF Core base
 * and adds nothing of its own.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;

using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class UserRepository : EFCoreRepositoryBase<AppUser>, IUserRepository
    {
        public UserRepository(DbContext context) : base(context){}
    }
}
