using Elvono.DataAccess;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Repository for users.
    /// </summary>
    public interface IUserRepository : ITransactionalRepository<AppUser>
    {
    }
}
