/*
 * ASP.NET Core Identity role store bound to the app's role, user-role and role-claim types, with
 * integer keys, over the identity DbContext.
 */
using Elvono.Identity.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class RoleStore : RoleStore<AppRole, ElvonoIdentityDbContext, int, AppUserRole, AppRoleClaim>, IRoleStore
    {
        public RoleStore(ElvonoIdentityDbContext context) : base (context){ }
    }
}
