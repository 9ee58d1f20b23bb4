using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Repository for roles.
    /// </summary>
    public interface IRoleRepository : ITransactionalRepository<AppRole>
    {
    }
}
