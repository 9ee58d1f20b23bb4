// Stand-in for the maker's Elvono.DataAccess.EntityFrameworkCore library: only the members that
// Elvono.Identity calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace Elvono.DataAccess.EntityFrameworkCore
{
    /// <summary>
    /// Repository over the context's set of T. T may be a key-less link row too; FindById matches
    /// the property Id.
    /// </summary>
    public class EFCoreRepositoryBase<T> : ITransactionalRepository<T> where T : class
    {
        protected DbContext Context { get; }

        protected DbSet<T> Set => Context.Set<T>();

        public EFCoreRepositoryBase(DbContext context)
        {
            Context = context;
        }

        public IQueryable<T> FindBy(Expression<Func<T, bool>> predicate)
        {
            return Set.Where(predicate);
        }

        public IQueryable<T> FindById(int id)
        {
            return Set.Where(x => EF.Property<int>(x, "Id") == id);
        }

        public IQueryable<T> DynamicQuery(IDictionary<string, object> filterFields, IEnumerable<string> sortFields)
        {
            IQueryable<T> query = Set;
            var x = Expression.Parameter(typeof(T), "x");
            foreach (var field in filterFields ?? new Dictionary<string, object>())
            {
                var property = Expression.Property(x, field.Key);
                var type = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
                var value = field.Value == null ? null : Convert.ChangeType(field.Value, type, CultureInfo.InvariantCulture);
                // Read from a closure, so that EF sends the value as a parameter.
                Expression<Func<object>> parameter = () => value;
                var equal = Expression.Equal(property, Expression.Convert(parameter.Body, property.Type));
                query = query.Where(Expression.Lambda<Func<T, bool>>(equal, x));
            }

            var sorted = false;
            foreach (var field in sortFields ?? Enumerable.Empty<string>())
            {
                var descending = field.StartsWith("-");
                var property = Expression.Property(x, descending ? field.Substring(1) : field);
                var method = (sorted ? "ThenBy" : "OrderBy") + (descending ? "Descending" : "");
                query = query.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), method,
                    new[] { typeof(T), property.Type }, query.Expression, Expression.Quote(Expression.Lambda(property, x))));
                sorted = true;
            }
            return query;
        }

        public void Add(T entity)
        {
            Set.Add(entity);
        }

        public void Delete(T entity)
        {
            Set.Remove(entity);
        }
    }
}
