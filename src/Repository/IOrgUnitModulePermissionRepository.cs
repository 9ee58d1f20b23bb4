/*
 * Repository for the org unit, module and permission link rows.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    public interface IOrgUnitModulePermissionRepository : ITransactionalRepository<OrgUnitModulePermission>
    {
    }
}
