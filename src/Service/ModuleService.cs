/*
 * Serves modules through the inherited flow, with two additions: a lookup of direct children and
 * optional eager loading of the child tree on reads.
 */
using Elvono.DataAccess;
using Elvono.Identity.Entities;
using Elvono.Identity.Model;
using Elvono.Identity.Repository;
using Elvono.Mapping;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public class ModuleService : GenericTransactionalBusinessService<AppModule, IModuleRepository,
        ModuleDTO, ModuleCreateDTO>, IModuleService
    {
        public ModuleService(IModuleRepository repo,
            IObjectMapper mapper,
            IUnitOfWork uow) : base(repo, mapper, uow)
        {
        }

        public async Task<IEnumerable<ModuleDTO>> GetChilds(int moduleId)
        {
            // Only rows whose ParentId equals the given id are returned, so grandchildren are not
            // included.
            var childs = await Repo.FindBy(o => o.ParentId == moduleId).ToListAsync();
            return Mapper.MapCollection<AppModule, ModuleDTO>(childs);
        }

        protected override IQueryable<AppModule> Expand(IQueryable<AppModule> q, IEnumerable<string> expansions)
        {
            if (expansions != null)
            {
                // The match is exact and case-sensitive, so "Childs" does not trigger the include.
                if (expansions.Any(e => e.Equals("childs")))
                {
                    // This loads four levels of Childs below each result, and deeper levels stay
                    // unloaded.
                    q = q.Include(m => m.Childs).ThenInclude(m => m.Childs)
                        .ThenInclude(m => m.Childs).ThenInclude(m => m.Childs);
                }
            }

            return q;
        }
    }
}
