/*
 * Repository for links between org units, modules and permissions; it takes all of its data access
 * from the generic EF Core base.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class OrgUnitModulePermissionRepository : EFCoreRepositoryBase<OrgUnitModulePermission>, IOrgUnitModulePermissionRepository
    {
        public OrgUnitModulePermissionRepository(DbContext context) : base(context)
        {
        }
    }
}
