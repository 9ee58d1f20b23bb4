using Elvono.Identity.Model;

namespace Elvono.Identity.Service
{
    /// <summary>
    /// Permissions, with the generic operations only.
    /// </summary>
    public interface IPermissionService : IGenericService<PermissionDTO, PermissionCreateDTO>
    {
    }
}
