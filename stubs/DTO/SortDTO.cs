// Stand-in for the maker's Elvono.DTO library: only the members that Elvono.Identity calls.
using System.Collections.Generic;

namespace Elvono.DTO
{
    /// <summary>
    /// Property names to sort by, in order; a leading '-' sorts that one descending.
    /// </summary>
    public class SortDTO
    {
        public IEnumerable<string> Fields { get; set; }
    }
}
