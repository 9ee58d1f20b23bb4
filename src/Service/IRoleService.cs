using Elvono.Identity.Model;

namespace Elvono.Identity.Service
{
    /// <summary>
    /// Roles, with the permissions granted to them per module.
    /// </summary>
    public interface IRoleService : IGenericModulePermissionService<RoleDTO, RoleCreateDTO>, IGenericService<RoleDTO, RoleCreateDTO>
    {
    }
}
