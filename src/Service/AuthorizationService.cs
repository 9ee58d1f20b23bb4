/*
 * Decides whether a user may use a named module by pooling permissions from three sources: those
 * granted to the user directly, to any role the user holds, and to any org unit the user belongs
 * to. GetPermissions runs one filtered query per source, merges the results and keeps one
 * permission per name. UserHaveModuleAccess tests that pooled set, and EnsurePermitted turns a
 * failed test into an exception.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Elvono.Identity.Entities;
using Elvono.Identity.Repository;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Service
{
    public class AuthorizationService : IAuthorizationService
    {
        private readonly UserManager _userManager;
        private readonly IUserRoleRepository _userRoleRepo;
        private readonly IOrgUnitUserRepository _orgUnitUserRepo;
        private readonly IUserModulePermissionRepository _userModulePermissionRepo;
        private readonly IRoleModulePermissionRepository _roleModulePermissionRepo;
        private readonly IOrgUnitModulePermissionRepository _orgUnitPermissionRepo;

        public AuthorizationService(UserManager userManager, 
            IUserRoleRepository userRoleRepo,
            IOrgUnitUserRepository orgUnitUserRepo,
            IUserModulePermissionRepository userModulePermissionRepo,
            IRoleModulePermissionRepository roleModulePermissionRepo,
            IOrgUnitModulePermissionRepository orgUnitPermissionRepo)
        {
            _userManager = userManager;
            _userRoleRepo = userRoleRepo;
            _orgUnitUserRepo = orgUnitUserRepo;
            _userModulePermissionRepo = userModulePermissionRepo;
            _roleModulePermissionRepo = roleModulePermissionRepo;
            _orgUnitPermissionRepo = orgUnitPermissionRepo;
        }

        private async Task<System.Collections.Generic.IEnumerable<Permission>> GetPermissions(int userId, string module)
        {
            // Owned Permissions
            var qUm = _userModulePermissionRepo.FindBy(x => x.UserId == userId);
            var perms = await qUm.Where(p => p.Module.Name == module).Select(p => p.Permission).ToListAsync();

            // Membership Groups Permissions
            var qUserRole = _userRoleRepo.FindBy(r => r.UserId == userId);
            // A role permission applies when its RoleId matches one of the user's role rows;
            // qUserRole is used inside the filter rather than loaded into a list first.
            var qrp = _roleModulePermissionRepo.FindBy(x => qUserRole.Any(r => r.RoleId == x.RoleId));
            var rolePerms = await qrp.Where(p => p.Module.Name == module).Select(p => p.Permission).ToListAsync();

            // Organizational Permissions
            var qOrgUnitUser = _orgUnitUserRepo.FindBy(o => o.UserId == userId);
            var qop = _orgUnitPermissionRepo.FindBy(x => qOrgUnitUser.Any(o => o.OrgUnitId == x.OrgUnitId));
            var orgPerms = await qop.Where(p => p.Module.Name == module).Select(p => p.Permission).ToListAsync();

            // GroupBy keeps the first permission per name, so a name granted both directly and
            // through a role appears once, taken from the direct list. This grouping compares
            // names case-sensitively, while the check below ignores case.
            var allPerms = perms.Union(rolePerms).Union(orgPerms)
                .GroupBy(p => p.Name)
                .Select(g => g.First());

            return allPerms;
        }

        public async Task<bool> UserHaveModuleAccess(int userId, string module, params string[] expectedPermissions)
        {
            var allPerms = await GetPermissions(userId, module);

            // With expected names, each must match some pooled name ignoring case, so expecting
            // "Read" and "Write" while holding only "READ" returns false. With no names, any
            // permission in the module grants access.
            if (expectedPermissions != null && expectedPermissions.Length > 0)
                // all permissions should be in the allPerms
                return expectedPermissions.All(p => allPerms.Any(ap => ap.Name.Equals(p, System.StringComparison.InvariantCultureIgnoreCase)));
            else
                return allPerms.Count() > 0;
        }

        public Task<bool> UserHaveModuleAccess(int userId, string module)
        {
            // The null binds as the params array itself, so expectedPermissions is null and the
            // any-permission branch applies.
            return UserHaveModuleAccess(userId, module, null);
        }

        public Task<bool> UserIsInRole(int userId, string role)
        {
            return _userManager.IsInRoleAsync(new AppUser { Id = userId }, role);
        }

        /// <summary>
        /// A null or blank module skips the check, so nothing is thrown. The permissions string is
        /// checked as one name, not split; a null value becomes a one-element array holding null,
        /// which matches no name, so the call throws.
        /// </summary>
        public virtual async Task EnsurePermitted(int userId, string module, string permissions)
        {
            if (!string.IsNullOrWhiteSpace(module))
            {
                var hasPermit = await UserHaveModuleAccess(userId, module, permissions);
                if (!hasPermit)
                    throw new Elvono.AlgUnathorizedAccessException($"Unauthorized access to {module}");
            }
        }
    }
}
