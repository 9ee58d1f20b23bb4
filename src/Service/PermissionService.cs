/*
 * Exposes the inherited create, read, list, patch and delete flow for permissions, with no hooks
 * overridden.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;
using Elvono.Identity.Model;
using Elvono.Identity.Repository;
using Elvono.Mapping;

namespace Elvono.Identity.Service
{
    public class PermissionService : GenericTransactionalBusinessService<Permission, IPermissionRepository,
        PermissionDTO, PermissionCreateDTO>, IPermissionService
    {
        public PermissionService(IPermissionRepository repo,
            IObjectMapper mapper,
            IUnitOfWork uow) : base(repo, mapper, uow)
        {
        }
    }
}
