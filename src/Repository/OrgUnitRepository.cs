/*
 * Repository for org units; it takes all of its data access from the generic EF Core base and adds
 * nothing of its own.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class OrgUnitRepository : EFCoreRepositoryBase<OrgUnit>, IOrgUnitRepository
    {
        public OrgUnitRepository(DbContext context) : base(context) { }
    }
}
