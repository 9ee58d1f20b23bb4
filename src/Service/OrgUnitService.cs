/*
 * Serves org units through the inherited flow and also manages their links. Users and module
 * permissions are attached through link rows, each change being committed at once through the
 * shared unit of work. Reads can load the child tree, list direct children, page an org unit's
 * users and list the permissions granted on a module.
 */
using Elvono.DataAccess;
using Elvono.DTO;
using Elvono.Identity.Entities;
using Elvono.Identity.Model;
using Elvono.Identity.Repository;
using Elvono.Mapping;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public class OrgUnitService : GenericTransactionalBusinessService<OrgUnit, IOrgUnitRepository,
        OrgUnitDTO, OrgUnitCreateDTO>, IOrgUnitService
    {
        /// <summary>
        /// These repositories share the base unit of work, so Uow.Commit saves their staged
        /// changes.
        /// </summary>
        private readonly IUserRepository _userRepo;
        private readonly IOrgUnitUserRepository _orgUnitUserRepo;
        private readonly IOrgUnitModulePermissionRepository _orgUnitModulePermissionRepo;

        public OrgUnitService(IUserRepository userRepo,
            IOrgUnitUserRepository orgUnitUserRepo,
            IOrgUnitModulePermissionRepository orgUnitModulePermissionRepo, IOrgUnitRepository repo,
            IObjectMapper mapper,
            IUnitOfWork uow) : base(repo, mapper, uow)
        {
            _userRepo = userRepo;
            _orgUnitUserRepo = orgUnitUserRepo;
            _orgUnitModulePermissionRepo = orgUnitModulePermissionRepo;
        }

        protected override IQueryable<OrgUnit> Expand(IQueryable<OrgUnit> q, IEnumerable<string> expansions)
        {
            if (expansions != null)
            {
                // The match is exact and case-sensitive, as in the module service.
                if (expansions.Any(e => e.Equals("childs")))
                {
                    // This loads four levels of Childs, and deeper levels are not loaded.
                    q = q.Include(m => m.Childs).ThenInclude(m => m.Childs)
                        .ThenInclude(m => m.Childs).ThenInclude(m => m.Childs);
                }
            }

            return q;
        }

        public async Task<IEnumerable<OrgUnitDTO>> GetChilds(int orgUnitId)
        {
            // Only direct children are returned, matched on ParentId.
            var childs = await Repo.FindBy(o => o.ParentId == orgUnitId).ToListAsync();
            return Mapper.MapCollection<OrgUnit, OrgUnitDTO>(childs);
        }

        public Task AddModulePermission(int orgUnitId, int moduleId, int permissionId)
        {
            // The link row is built from the three ids and committed at once.
            _orgUnitModulePermissionRepo.Add(new OrgUnitModulePermission
            {
                OrgUnitId = orgUnitId,
                ModuleId = moduleId,
                PermissionId = permissionId
            });
            return Uow.Commit();
        }

        public Task RemoveModulePermission(int orgUnitId, int moduleId, int permissionId)
        {
            // A new instance is built from the three ids instead of loading the stored row, so the
            // repository receives only these key values.
            _orgUnitModulePermissionRepo.Delete(new OrgUnitModulePermission
            {
                OrgUnitId = orgUnitId,
                ModuleId = moduleId,
                PermissionId = permissionId
            });
            return Uow.Commit();
        }

        public async Task<IEnumerable<PermissionDTO>> GetModulePermissions(int orgUnitId, int moduleId)
        {
            // The link rows are filtered by org unit and module and then projected to their
            // Permission, so only the permission entities are mapped.
            var modulePermissions = await _orgUnitModulePermissionRepo.FindBy(x => x.OrgUnitId == orgUnitId
            && x.ModuleId == moduleId).Include(x => x.Permission).Select(x => x.Permission).ToListAsync();

            return Mapper.MapCollection<Permission, PermissionDTO>(modulePermissions);
        }

        public async Task<PagedResultDTO<UserDTO>> GetUsers(int orgUnitId, int? skip, int? take)
        {
            var q = _userRepo.FindBy(a => a.OrganizationUnitUsers.Any(ouu => ouu.OrgUnitId == orgUnitId));
            // Unlike GetList, the total is always counted here, even when skip and take are both
            // null.
            var count = await q.CountAsync();
            var users = await q.ApplyPaging(skip, take).ToListAsync();
            return new PagedResultDTO<UserDTO>(count, Mapper.MapCollection<AppUser, UserDTO>(users));
        }

        public Task AddUser(int orgUnitId, int userId)
        {
            // The user link is keyed by the pair of ids, and the commit follows at once.
            _orgUnitUserRepo.Add(new OrgUnitUser { OrgUnitId = orgUnitId, UserId = userId });
            return Uow.Commit();
        }

        public Task RemoveUser(int orgUnitId, int userId)
        {
            // The row is built from the pair of ids rather than loaded before the delete.
            _orgUnitUserRepo.Delete(new OrgUnitUser { OrgUnitId = orgUnitId, UserId = userId });
            return Uow.Commit();
        }
    }
}
