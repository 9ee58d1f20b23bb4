/*
 * Org unit contract that combines generic CRUD and module permission operations with queries for
 * child org units and member users, and with adding and removing users.
 */
using Elvono.DTO;
using Elvono.Identity.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public interface IOrgUnitService : IGenericModulePermissionService<OrgUnitDTO, OrgUnitCreateDTO>, IGenericService<OrgUnitDTO, OrgUnitCreateDTO>
    {
        Task<IEnumerable<OrgUnitDTO>> GetChilds(int orgUnitId);

        /// <summary>
        /// Unlike GetChilds, the user listing is paged through optional skip and take.
        /// </summary>
        Task<PagedResultDTO<UserDTO>> GetUsers(
            int orgUnitId,
            int? skip,
            int? take);

        Task AddUser(int orgUnitId, int userId);

        Task RemoveUser(int orgUnitId, int userId);
    }
}
