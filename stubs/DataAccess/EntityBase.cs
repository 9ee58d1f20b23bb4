// Stand-in for the maker's Elvono.DataAccess library: only the members that Elvono.Identity calls.
namespace Elvono.DataAccess
{
    /// <summary>
    /// Base of the entities keyed by an int.
    /// </summary>
    public class EntityBase : IEntity<int>
    {
        public int Id { get; set; }
    }
}
