// Stand-in for the maker's Elvono.DTO library: only the members that Elvono.Identity calls.
using System.Collections.Generic;

namespace Elvono.DTO
{
    /// <summary>
    /// Maps a property name to the value it must equal.
    /// </summary>
    public class FilterDTO
    {
        public IDictionary<string, object> Fields { get; set; }
    }
}
