/*
 * Extends the generic CRUD contract with operations that read, add and remove permissions scoped
 * by a pair of an org unit id and a module id.
 */
using Elvono.Identity.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public interface IGenericModulePermissionService<TDto, TCreateDto> : IGenericService<TDto, TCreateDto>
        where TDto : class
        where TCreateDto : class
    {
        Task<IEnumerable<PermissionDTO>> GetModulePermissions(int orgUnitId, int moduleId);

        Task AddModulePermission(int orgUnitId, int moduleId, int permissionId);

        Task RemoveModulePermission(int orgUnitId, int moduleId, int permissionId);
    }
}
