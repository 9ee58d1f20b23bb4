// Stand-in for the maker's Elvono.DataAccess.EntityFrameworkCore library: only the members that
// Elvono.Identity calls.
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Elvono.DataAccess.EntityFrameworkCore
{
    /// <summary>
    /// Commits by saving the same context that the repositories stage their changes in.
    /// </summary>
    public class EFCoreUnitOfWork : IUnitOfWork
    {
        private readonly DbContext _context;

        public EFCoreUnitOfWork(DbContext context)
        {
            _context = context;
        }

        public Task Commit()
        {
            return _context.SaveChangesAsync();
        }
    }
}
