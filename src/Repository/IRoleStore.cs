using Elvono.Identity.Entities;
using Microsoft.AspNetCore.Identity;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Identity's role store for the app's roles, as RoleManager takes it.
    /// </summary>
    public interface IRoleStore : IRoleStore<AppRole>
    {
    }
}
