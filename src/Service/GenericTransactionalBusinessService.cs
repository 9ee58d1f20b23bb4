/*
 * Provides the shared create, read, list, patch and delete flow for entity-backed services. A
 * request model is mapped to an entity, staged in the repository and written by one unit-of-work
 * commit, then the entity is mapped back to a DTO. Subclasses hook in at three points:
 * CreatePreCommit before a create is committed, Expand to add eager loading to reads, and
 * OnPatching to filter patch operations.
 */
using Elvono.DataAccess;
using Elvono.DTO;
using Elvono.Mapping;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elvono.Identity.Service
{
    public abstract class GenericTransactionalBusinessService
        <TEntity, TRepo, TDto, TCreateDto> : IGenericService<TDto, TCreateDto>
        where TEntity : class, IEntity<int>
        where TRepo : ITransactionalRepository<TEntity>
        where TDto : class
        where TCreateDto : class
    {
        protected TRepo Repo { get; }
        protected IObjectMapper Mapper { get; }
        protected IUnitOfWork Uow { get; }

        public GenericTransactionalBusinessService(TRepo repo, IObjectMapper mapper, IUnitOfWork uow)
        {
            Repo = repo;
            Mapper = mapper;
            Uow = uow;
        }

        public virtual async Task<TDto> Create(TCreateDto model)
        {
            var resource = Mapper.Map<TCreateDto, TEntity>(model);
            Repo.Add(resource);
            // Runs after Add and before Commit, so any changes a subclass makes to the tracked
            // entity are saved in the same commit.
            CreatePreCommit(model, resource);
            await Uow.Commit();
            // Mapping happens after the commit, so values set while saving appear in the returned
            // DTO.
            return Mapper.Map<TEntity, TDto>(resource);
        }

        protected virtual void CreatePreCommit(TCreateDto model, TEntity resource)
        {
        }

        public virtual async Task<TDto> Get(int id, IEnumerable<string> expansions)
        {
            var entity = await Expand(Repo.FindById(id), expansions).FirstOrDefaultAsync();
            return Mapper.Map<TEntity, TDto>(entity);
        }

        protected virtual IQueryable<TEntity> Expand(IQueryable<TEntity> q, IEnumerable<string> expansions)
        {
            return q;
        }

        public virtual async Task<PagedResultDTO<TDto>> GetList(int? skip, int? take, FilterDTO filter, SortDTO sort, IEnumerable<string> expansions)
        {
            // A null filter or sort passes null fields to the repository's dynamic query.
            var q = Repo.DynamicQuery(filter?.Fields, sort?.Fields);

            int? count = null;

            // The total is counted only when paging is requested; otherwise the count stays null.
            if (skip != null || take != null)
            {
                count = await q.CountAsync();
            }

            // Expand runs after counting, so the count query carries no includes.
            q = Expand(q, expansions);

            var models = await q.ApplyPaging(skip, take).ToListAsync();
            return new PagedResultDTO<TDto>(count,
                Mapper.MapCollection<TEntity, TDto>(models)
                );
        }

        /// <summary>
        /// Returns null, as Get does, when no row has this id.
        /// </summary>
        public virtual async Task<TDto> Patch(int id, JsonPatchDocument model)
        {
            var resource = await Repo.FindById(id).FirstOrDefaultAsync();
            if (resource == null)
                return null;
            // Unwanted operations are stripped before ApplyTo, so they never reach the entity.
            OnPatching(model);
            model.ApplyTo(resource);
            await Uow.Commit();
            return Mapper.Map<TEntity, TDto>(resource);
        }

        /// <summary>
        /// Removes the record with this id and commits.
        /// </summary>
        public virtual async Task Delete(int id)
        {
            // An unknown id yields null from FirstOrDefaultAsync, and that null is passed to
            // Repo.Delete as is.
            Repo.Delete(await Repo.FindById(id).FirstOrDefaultAsync());
            await Uow.Commit();
        }

        /// <summary>
        /// An override that does not call this base method keeps the id and expandable operations
        /// in the patch.
        /// </summary>
        protected virtual void OnPatching(JsonPatchDocument model)
        {
            //Because if you try to update an Id that belong's the URL
            model.Operations.RemoveAll(o => o.path.Equals("/id", StringComparison.InvariantCultureIgnoreCase));
            // This matches the text anywhere in the path, ignoring case, so "/Childs_Expandable/0"
            // is removed as well.
            model.Operations.RemoveAll(o => o.path.Contains("_expandable", StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
