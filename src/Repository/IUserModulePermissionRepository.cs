/*
 * Repository for the user, module and permission link rows.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    public interface IUserModulePermissionRepository : ITransactionalRepository<UserModulePermission>
    {
    }
}
