// Stand-in for the maker's Elvono.DTO library: only the members that Elvono.Identity calls.
using System.Collections.Generic;

namespace Elvono.DTO
{
    /// <summary>
    /// One page of items, with the total count where it was taken.
    /// </summary>
    public class PagedResultDTO<T>
    {
        public PagedResultDTO(int? count, IEnumerable<T> items)
        {
            Count = count;
            Items = items;
        }

        public int? Count { get; }

        public IEnumerable<T> Items { get; }
    }
}
