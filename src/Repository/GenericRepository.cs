/*
 * Implements the repository over one DbSet of the shared DatabaseContext. Reads build a
 * no-tracking query with optional includes, filter and ordering, then run it at once. Writes only
 * change the context's tracked state, and UnitOfWork.Save sends them to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;

namespace Shopfy_for_U_Lorvedex_Web_API.Repository
{
    /// <summary>
    /// Reads without tracking, so a row read and then updated or deleted in the same request is
    /// attached only once.
    /// </summary>
    public class GenericRepository<T> : IGenericRepository<T> where T : class
    {
        /// <summary>
        /// The context is shared with the other repositories of the same UnitOfWork.
        /// </summary>
        private readonly DatabaseContext _context;
        /// <summary>
        /// The context's set for T, taken once in the constructor.
        /// </summary>
        private readonly DbSet<T> _db;

        public GenericRepository(DatabaseContext context)
        {
            _context = context;
            _db = _context.Set<T>();
        }

        public async Task<IList<T>> GetAll(Expression<Func<T, bool>> expression = null,
            Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, List<string> includes = null)
        {
            // Includes come first, then the filter, then the ordering. With no filter or ordering,
            // every row comes back in whatever order the database gives.
            IQueryable<T> query = Query(includes);
            if (expression != null)
            {
                query = query.Where(expression);
            }
            if (orderBy != null)
            {
                // orderBy receives the filtered query and must return it ordered.
                query = orderBy(query);
            }
            // The query runs here, once. No matches gives an empty list, not null.
            return await query.ToListAsync();
        }

        public async Task<T> Get(Expression<Func<T, bool>> expression, List<string> includes = null)
        {
            // Unlike GetAll, a filter is required here.
            return await Query(includes).FirstOrDefaultAsync(expression);
        }

        public async Task Insert(T entity)
        {
            // Only marks the entity Added; it is written at Save.
            await _db.AddAsync(entity);
        }

        public void Update(T entity)
        {
            _db.Attach(entity);
            // Marking it Modified makes Save write every column from this instance, including any
            // the caller left at defaults.
            _context.Entry(entity).State = EntityState.Modified;
        }

        public async Task Delete(int id)
        {
            // FindAsync looks up by primary key, checking entities already tracked before
            // querying.
            var entity = await _db.FindAsync(id);
            // The removal is staged; the row is deleted at Save.
            _db.Remove(entity);
        }

        public void Delete(T entity)
        {
            _db.Remove(entity);
        }

        public void DeleteRange(IEnumerable<T> entities)
        {
            _db.RemoveRange(entities);
        }

        private IQueryable<T> Query(List<string> includes)
        {
            // No-tracking holds for every read, so edits to returned entities are saved only if
            // they are passed to Update.
            IQueryable<T> query = _db.AsNoTracking();
            if (includes != null)
            {
                foreach (var include in includes)
                {
                    // Each entry is a navigation name, and a dotted path such as "A.B" loads
                    // nested ones. A name that isn't a navigation fails when the query runs.
                    query = query.Include(include);
                }
            }
            return query;
        }
    }
}
