/*
 * Specializes the ASP.NET Core role manager for AppRole. The constructor requires the project's
 * IRoleStore, and Repo exposes that store under its own type.
 */
using Elvono.Identity.Entities;
using Elvono.Identity.Repository;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace Elvono.Identity.Service
{
    public class RoleManager : AspNetRoleManager<AppRole>
    {
        /// <summary>
        /// The "as" cast gives null instead of throwing when Store is not an IRoleStore.
        /// </summary>
        protected virtual IRoleStore Repo => Store as IRoleStore;

        public RoleManager(IRoleStore store,
            IEnumerable<IRoleValidator<AppRole>> roleValidators,
            ILookupNormalizer keyNormalizer,
            IdentityErrorDescriber errors,
            ILogger<RoleManager> logger,
            IHttpContextAccessor httpContextAccessor) : base(store, roleValidators, keyNormalizer, errors, logger, httpContextAccessor)
        {
        }
    }
}
