// Stand-in for the maker's Elvono.Mapping library: only the members that Elvono.Identity calls.
using System.Collections.Generic;

namespace Elvono.Mapping
{
    /// <summary>
    /// Maps objects and collections between entity and DTO types.
    /// </summary>
    public interface IObjectMapper
    {
        TDest Map<TSource, TDest>(TSource source);

        IEnumerable<TDest> MapCollection<TSource, TDest>(IEnumerable<TSource> source);
    }
}
