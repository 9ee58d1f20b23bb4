/*
 * Repository for links between org units and users; it takes all of its data access from the
 * generic EF Core base.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class OrgUnitUserRepository : EFCoreRepositoryBase<OrgUnitUser>, IOrgUnitUserRepository
    {
        public OrgUnitUserRepository(DbContext context) : base(context) { }
    }
}
