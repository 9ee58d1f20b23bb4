using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Repository for org units.
    /// </summary>
    public interface IOrgUnitRepository : ITransactionalRepository<OrgUnit>
    {
    }
}
