// Stand-in for the maker's shared library: only the members that Elvono.Identity calls.
using System;

namespace Elvono
{
    /// <summary>
    /// Thrown when a user lacks the permission that an operation asks for.
    /// </summary>
    public class AlgUnathorizedAccessException : Exception
    {
        public AlgUnathorizedAccessException(string message) : base(message)
        {
        }
    }
}
