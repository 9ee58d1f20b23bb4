/*
 * Contract for checking whether a user holds permissions on a named module or is in a named role,
 * and for enforcing access.
 */
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public interface IAuthorizationService
    {
        Task<bool> UserHaveModuleAccess(int userId, string module, params string[] permissions);
        Task<bool> UserHaveModuleAccess(int userId, string module);

        Task<bool> UserIsInRole(int userId, string role);

        Task EnsurePermitted(int userId, string module, string permissions);
    }
}
