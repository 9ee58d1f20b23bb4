/*
 * Binds the Identity user-claim type to integer user keys.
 */
using Microsoft.AspNetCore.Identity;

namespace Elvono.Identity.Entities
{
    public class AppUserClaim : IdentityUserClaim<int>
    {
    }
}
