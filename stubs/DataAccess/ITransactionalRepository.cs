// Stand-in for the maker's Elvono.DataAccess library: only the members that Elvono.Identity calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Elvono.DataAccess
{
    /// <summary>
    /// Queries and stages changes of one entity type; the unit of work commits them.
    /// </summary>
    public interface ITransactionalRepository<T> where T : class
    {
        IQueryable<T> FindBy(Expression<Func<T, bool>> predicate);

        IQueryable<T> FindById(int id);

        /// <summary>
        /// Filters by equality on each named property and sorts by the listed properties, a
        /// leading '-' sorting that one descending. Null leaves the query as it is.
        /// </summary>
        IQueryable<T> DynamicQuery(IDictionary<string, object> filterFields, IEnumerable<string> sortFields);

        void Add(T entity);

        void Delete(T entity);
    }
}
