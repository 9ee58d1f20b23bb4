/*
 * Binds the Identity user-role link to integer keys.
 */
using Microsoft.AspNetCore.Identity;

namespace Elvono.Identity.Entities
{
    public class AppUserRole : IdentityUserRole<int>
    {

    }
}
