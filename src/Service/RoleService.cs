/*
 * Serves roles through the inherited flow and manages the permissions a role holds on each module.
 * Each grant or revoke adds or deletes a RoleModulePermission link row built from the three ids
 * and commits at once. Reads return the permission entities linked to a given role and module.
 */
using Elvono.DataAccess;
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
    public class RoleService : GenericTransactionalBusinessService<AppRole, IRoleRepository,
        RoleDTO, RoleCreateDTO>, IRoleService
    {
        private readonly IRoleModulePermissionRepository _roleModulePermissionRepo;

        public RoleService(IRoleModulePermissionRepository roleModulePermissionRepo, IRoleRepository repo,
            IObjectMapper mapper,
            IUnitOfWork uow) : base(repo, mapper, uow)
        {
            _roleModulePermissionRepo = roleModulePermissionRepo;
        }

        public Task AddModulePermission(int roleId, int moduleId, int permissionId)
        {
            // The grant is a link row keyed by role, module and permission, and the commit follows
            // at once.
            _roleModulePermissionRepo.Add(new RoleModulePermission
            {
                RoleId = roleId,
                ModuleId = moduleId,
                PermissionId = permissionId
            });
            return Uow.Commit();
        }

        public Task RemoveModulePermission(int roleId, int moduleId, int permissionId)
        {
            // The row is built from the three ids rather than loaded, so only these key values
            // reach the repository.
            _roleModulePermissionRepo.Delete(new RoleModulePermission
            {
                RoleId = roleId,
                ModuleId = moduleId,
                PermissionId = permissionId
            });
            return Uow.Commit();
        }

        public async Task<IEnumerable<PermissionDTO>> GetModulePermissions(int roleId, int moduleId)
        {
            // The link rows are filtered by role and module and then projected to their Permission
            // before mapping.
            var modulePermissions = await _roleModulePermissionRepo.FindBy(x => x.RoleId == roleId
            && x.ModuleId == moduleId).Include(x => x.Permission).Select(x => x.Permission).ToListAsync();

            return Mapper.MapCollection<Permission, PermissionDTO>(modulePermissions);
        }
    }
}
