// Stand-in for the maker's Elvono.DataAccess library: only the members that Elvono.Identity calls.
using System.Threading.Tasks;

namespace Elvono.DataAccess
{
    /// <summary>
    /// Saves the changes made through the repositories in one go.
    /// </summary>
    public interface IUnitOfWork
    {
        Task Commit();
    }
}
