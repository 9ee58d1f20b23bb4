/*
 * ASP.NET Core Identity user store bound to the app's user, role, claim, login and token types,
 * with integer keys, over the identity DbContext.
 */
using Elvono.Identity.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class UserStore : UserStore<AppUser, AppRole, ElvonoIdentityDbContext, int, AppUserClaim, AppUserRole, AppUserLogin, AppUserToken, AppRoleClaim>, IUserStore
    {
        public UserStore(ElvonoIdentityDbContext context) : base(context) { }
    }
}
