using Elvono.Identity.Entities;
using Microsoft.AspNetCore.Identity;

namespace Elvono.Identity.Repository
{
    /// <summary>
    /// Identity's user store for the app's users, as UserManager takes it.
    /// </summary>
    public interface IUserStore : IUserStore<AppUser>
    {
    }
}
