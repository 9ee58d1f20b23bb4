/*
 * Repository for the role, module and permission link rows.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    public interface IRoleModulePermissionRepository : ITransactionalRepository<RoleModulePermission>
    {
    }
}
