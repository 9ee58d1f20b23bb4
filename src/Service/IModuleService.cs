/*
 * Module contract: generic CRUD for modules, plus a lookup of a module's child modules by id.
 */
using Elvono.Identity.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public interface IModuleService : IGenericService<ModuleDTO, ModuleCreateDTO>
    {
        Task<IEnumerable<ModuleDTO>> GetChilds(int moduleId);
    }
}
