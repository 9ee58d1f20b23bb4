// Stand-in for the maker's Elvono.DTO library: only the members that Elvono.Identity calls.
using System.Collections.Generic;

namespace Elvono.DTO
{
    /// <summary>
    /// A DTO that names the related data a client may load, with where to load it from.
    /// </summary>
    public interface IExpandableDTO
    {
        Dictionary<string, string> Expandable { get; set; }
    }
}
