/*
 * Repository for permissions; it takes all of its data access from the generic EF Core base and
 * adds nothing of its own.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;

using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class PermissionRepository : EFCoreRepositoryBase<Permission>, IPermissionRepository
    {
        public PermissionRepository(DbContext context) : base(context) { }
    }
}
