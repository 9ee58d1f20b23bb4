using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Repository for permissions.
    /// </summary>
    public interface IPermissionRepository : ITransactionalRepository<Permission>
    {
    }
}
