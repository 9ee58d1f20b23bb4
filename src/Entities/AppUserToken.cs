/*
 * Binds the Identity user-token type to integer user keys.
 */
using Microsoft.AspNetCore.Identity;

namespace Elvono.Identity.Entities
{
    public class AppUserToken : IdentityUserToken<int>
    {

    }
}
