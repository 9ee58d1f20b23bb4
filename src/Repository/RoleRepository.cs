/*
 * Repository for application roles; it takes all of its data access from the generic EF Core base
 * and adds nothing of its own.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;
using Elvono.Identity.Model;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class RoleRepository : EFCoreRepositoryBase<AppRole>, IRoleRepository
    {
        public RoleRepository(DbContext context) : base(context) { }
    }
}
