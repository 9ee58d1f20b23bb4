/*
 * User contract that combines generic CRUD and module permission operations with lookups of a
 * user's org units and roles, and with adding and deleting single roles.
 */
using Elvono.DTO;
using Elvono.Identity.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public interface IUserService : IGenericModulePermissionService<UserDTO, UserCreateDTO>, IGenericService<UserDTO, UserCreateDTO>
    {
        Task<IEnumerable<OrgUnitDTO>> GetOrgUnits(int userId);

        Task<IEnumerable<RoleDTO>> GetRoles(int userId);

        Task AddRole(int userId, int roleId);

        Task DeleteRole(int userId, int roleId);

        /// <summary>
        /// Takes a whole collection of roles for one user, unlike AddRole and DeleteRole, which
        /// each take a single role id.
        /// </summary>
        Task UpdateRoles(int userId, IEnumerable<RoleDTO> model);
    }
}
