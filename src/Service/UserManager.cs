using Elvono.Identity.Entities;
using Elvono.Identity.Repository;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public class UserManager : AspNetUserManager<AppUser>
    {
        /// <summary>
        /// This hides the base Store with the typed store. The "as" cast gives null if the store is
        /// not an IUserStore.
        /// </summary>
        protected virtual IUserStore Store => base.Store as IUserStore;

        public UserManager(IUserStore store,
            IOptions<IdentityOptions> optionsAccessor,
            IPasswordHasher<AppUser> passwordHasher,
            IEnumerable<IUserValidator<AppUser>> userValidators,
            IEnumerable<IPasswordValidator<AppUser>> passwordValidators,
            ILookupNormalizer keyNormalizer,
            IdentityErrorDescriber errors,
            IServiceProvider services,
            ILogger<UserManager<AppUser>> logger) : base(store, optionsAccessor, passwordHasher,
                userValidators, passwordValidators, keyNormalizer, errors, services, logger)
        {
        }

        /// <summary>
        /// FindByIdAsync takes a string key, so the int id is converted with ToString. The new
        /// password is checked by the configured password validators. Returns a failed result for
        /// an unknown user, a wrong current password or a new password the validators refuse.
        /// </summary>
        public async Task<IdentityResult> ChangePassword(int userId, string currentPassword, string newPassword)
        {
            var user = await FindByIdAsync(userId.ToString());
            if (user == null)
                return IdentityResult.Failed(new IdentityError { Code = "UserNotFound", Description = $"User {userId} was not found." });
            return await ChangePasswordAsync(user, currentPassword, newPassword);
        }
    }
}
