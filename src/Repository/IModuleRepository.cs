using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Repository for modules.
    /// </summary>
    public interface IModuleRepository : ITransactionalRepository<AppModule>
    {
    }
}
