/*
 * Repository for modules; it takes all of its data access from the generic EF Core base and adds
 * nothing of its own.
 */
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;
using Microsoft.EntityFrameworkCore;

namespace Elvono.Identity.Repository
{
    public class ModuleRepository : EFCoreRepositoryBase<AppModule>, IModuleRepository
    {
        public ModuleRepository(DbContext context) : base(context) { }
    }
}
