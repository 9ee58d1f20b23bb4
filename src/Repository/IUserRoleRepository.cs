/*
 * Repository for Identity's rows that link users to roles.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    public interface IUserRoleRepository : ITransactionalRepository<AppUserRole>
    {
    }
}
