/*
 * Repository for the rows that link users to org units.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    public interface IOrgUnitUserRepository : ITransactionalRepository<OrgUnitUser>
    {
    }
}
