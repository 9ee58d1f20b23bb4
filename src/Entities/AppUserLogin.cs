/*
 * Binds the Identity external-login type to integer user keys.
 */
using Microsoft.AspNetCore.Identity;

namespace Elvono.Identity.Entities
{
    public class AppUserLogin : IdentityUserLogin<int>
    {

    }
}
