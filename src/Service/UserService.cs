/*
 * Manages users on top of the generic transactional service, adding an optional eager load of
 * subordinates and removing subordinate changes from patches. It also reads and writes a user's
 * module permissions and role assignments, and reads the user's org units, each through its own
 * repository. Write methods stage adds or deletes on a repository and then await Uow.Commit, so
 * every change in one call is saved in a single commit. Read methods run a query and map the
 * resulting entities to DTOs through the base Mapper.
 */
using Elvono.Identity.Entities;
using Elvono.Identity.Model;
using Elvono.Identity.Repository;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.AspNetCore.JsonPatch.Operations;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Elvono.DataAccess;
using Elvono.Mapping;

namespace Elvono.Identity.Service
{
    public class UserService : GenericTransactionalBusinessService<AppUser, IUserRepository, UserDTO, UserCreateDTO>, IUserService
    {
        #region - Private Member -

        private readonly IOrgUnitUserRepository _orgUnitUserRepo;
        private readonly IRoleRepository _roleRepository;
        private readonly IUserRoleRepository _userRoleRepository;
        private readonly IUserModulePermissionRepository _userModulePermissionRepo;
        private readonly IPasswordHasher<AppUser> _passwordHasher;

        #endregion

        #region - Constructor -

        public UserService(IOrgUnitUserRepository orgUnitUserRepo, IRoleRepository roleRepository,
            IUserRoleRepository userRoleRepository, IUserModulePermissionRepository userModulePermissionRepo,
            IPasswordHasher<AppUser> passwordHasher, IUserRepository repo, IObjectMapper mapper,
            IUnitOfWork uow) : base(repo, mapper, uow)
        {
            _orgUnitUserRepo = orgUnitUserRepo;
            _roleRepository = roleRepository;
            _userRoleRepository = userRoleRepository;
            _userModulePermissionRepo = userModulePermissionRepo;
            _passwordHasher = passwordHasher;
        }

        #endregion

        /// <summary>
        /// Only an entry exactly equal to "subordinates" (case-sensitive) triggers loading; other
        /// entries are ignored, and a null list returns the query unchanged. The Include chain
        /// loads four levels: direct reports, their reports, and so on down to the fourth level.
        /// </summary>
        protected override IQueryable<AppUser> Expand(IQueryable<AppUser> q, IEnumerable<string> expansions)
        {
            if (expansions != null)
            {
                if (expansions.Any(e => e.Equals("subordinates")))
                    q = q.Include(m => m.Subordinates).ThenInclude(m => m.Subordinates).ThenInclude(m => m.Subordinates).ThenInclude(m => m.Subordinates);
            }

            return q;
        }

        protected override void CreatePreCommit(UserCreateDTO model, AppUser resource)
        {
        }

        /// <summary>
        /// Runs the base patch handling first, then drops every operation on "/subordinates" or a
        /// path below it (case-insensitive), so a patch never changes subordinates; other
        /// operations stay.
        /// </summary>
        protected override void OnPatching(JsonPatchDocument model)
        {
            base.OnPatching(model);

            // A path matches only when it equals "/subordinates" or continues with a slash. For
            // example, "/Subordinates/0" is removed, while "/subordinatesCount" and "/email" are
            // kept.
            model.Operations.RemoveAll(o => o.path.Equals("/subordinates", StringComparison.InvariantCultureIgnoreCase)
                || o.path.StartsWith("/subordinates/", StringComparison.InvariantCultureIgnoreCase));
        }

        #region - IUserService Impl. -

        public async Task<IEnumerable<PermissionDTO>> GetModulePermissions(int userId, int moduleId)
        {
            // Filters the link rows on both ids and projects each one to its Permission, so the
            // result holds one permission per matching link and is empty when none exist.
            var data = await _userModulePermissionRepo.FindBy(x => x.UserId == userId && x.ModuleId == moduleId)
                .Include(x => x.Permission)
                .Select(x => x.Permission).ToListAsync();
            return Mapper.MapCollection<Permission, PermissionDTO>(data);
        }

        public Task AddModulePermission(int userId, int moduleId, int permissionId)
        {
            // The link row is staged and committed at once, so the caller's task completes only
            // after the save.
            _userModulePermissionRepo.Add(new UserModulePermission() {UserId = userId, ModuleId = moduleId, PermissionId = permissionId});
            return Uow.Commit();
        }

        public Task RemoveModulePermission(int userId, int moduleId, int permissionId)
        {
            // Deletes by building an entity that carries the three ids, rather than loading the
            // stored row first.
            _userModulePermissionRepo.Delete(new UserModulePermission(){ UserId = userId, ModuleId = moduleId, PermissionId = permissionId});
            return Uow.Commit();
        }

        public async Task<IEnumerable<RoleDTO>> GetRoles(int userId)
        {
            // This query is not executed here; it is embedded as a subquery in the role query
            // below, so both run as one database query.
            var qUserRole = _userRoleRepository.FindBy(ur => ur.UserId == userId);
            // Keeps the roles whose Id appears among the user's role links.
            var roles = await _roleRepository.FindBy(r => qUserRole.Any(ur => ur.RoleId == r.Id)).ToListAsync();
            return Mapper.MapCollection<AppRole, RoleDTO>(roles);
        }

        public Task AddRole(int userId, int roleId)
        {
            _userRoleRepository.Add(new AppUserRole() { UserId = userId, RoleId = roleId});
            return Uow.Commit();
        }

        public Task DeleteRole(int userId, int roleId)
        {
            _userRoleRepository.Delete(new AppUserRole() { UserId = userId, RoleId = roleId });
            return Uow.Commit();
        }

        /// <summary>
        /// Brings the user's role links in line with the model: links missing from the model are
        /// deleted, and model roles not yet linked are added, all in one commit. For example, with
        /// current roles {1,2} and model {2,3}, link 1 is deleted, 2 is found and removed from
        /// missing, and 3 is added.
        /// </summary>
        public async Task UpdateRoles(int userId, IEnumerable<RoleDTO> model)
        {
            var curr = await _userRoleRepository.FindBy(x => x.UserId == userId).ToListAsync(); //all roles currently assigned to the user
            var missing = model.ToList(); //all roles in the model. Remove found ones. The remainder of missing items will be appended

            foreach (var item in curr)
            {
                // Matching is by Id only, and only the first model entry with that Id is taken out
                // of missing.
                var found = model.Where(m => m.Id == item.RoleId).FirstOrDefault();
                if (found == null)
                    _userRoleRepository.Delete(item);
                else
                    missing.Remove(found);

            }

            //add all elements left over in missing
            foreach (var m in Mapper.MapCollection<RoleDTO, AppRole>(missing))
                _userRoleRepository.Add(new AppUserRole() { UserId = userId, RoleId = m.Id});
            
            // Deletes and adds are saved together here.
            await Uow.Commit();

        }

        public async Task<IEnumerable<OrgUnitDTO>> GetOrgUnits(int userId)
        {
            // Projects each org-unit link of the user to its OrgUnit and maps them; the result is
            // empty when the user has no links.
            var data = await _orgUnitUserRepo.FindBy(x => x.UserId == userId).Select(x => x.OrgUnit).ToListAsync();
            return Mapper.MapCollection<OrgUnit, OrgUnitDTO>(data);
        }

        #endregion
    }
}
