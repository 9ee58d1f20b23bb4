// Stand-in for the maker's Elvono.DataAccess library: only the members that Elvono.Identity calls.
namespace Elvono.DataAccess
{
    /// <summary>
    /// An entity identified by a key of type TKey.
    /// </summary>
    public interface IEntity<TKey>
    {
        TKey Id { get; set; }
    }
}
