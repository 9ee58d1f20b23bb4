// Stand-in for the maker's Elvono.DataAccess library: only the members that Elvono.Identity calls.
using System.Linq;

namespace Elvono.DataAccess
{
    /// <summary>
    /// Paging on any query.
    /// </summary>
    public static class QueryableExtensions
    {
        /// <summary>
        /// Skips and takes only what is given; null leaves that step out.
        /// </summary>
        public static IQueryable<T> ApplyPaging<T>(this IQueryable<T> query, int? skip, int? take)
        {
            if (skip != null)
            {
                query = query.Skip(skip.Value);
            }
            if (take != null)
            {
                query = query.Take(take.Value);
            }
            return query;
        }
    }
}
