/*
 * Generic asynchronous CRUD contract with a read DTO and a separate create DTO; reads accept
 * expansion names, and updates go through JSON Patch documents.
 */
using Elvono.DTO;
using Microsoft.AspNetCore.JsonPatch;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public interface IGenericService<TDto, TCreateDto>
        where TDto : class
        where TCreateDto : class
    {
        /// <summary>
        /// Skip and take are nullable, so the paging bounds are optional.
        /// </summary>
        Task<PagedResultDTO<TDto>> GetList(
           int? skip,
           int? take,
           FilterDTO filter,
           SortDTO sort,
           IEnumerable<string> expansions);

        Task<TDto> Get(int id, IEnumerable<string> expansions);

        Task<TDto> Create(TCreateDto model);

        Task<TDto> Patch(int id, JsonPatchDocument model);

        Task Delete(int id);
    }
}
