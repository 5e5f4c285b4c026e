/*
 * Declares the data access each entity repository gives: filtered, ordered reads with eager
 * loading, and inserts, updates and deletes that the shown implementation stages until
 * IUnitOfWork.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Shopfy_for_U_Lorvedex_Web_API.IRepository
{
    public interface IGenericRepository<T> where T : class
    {
        Task<IList<T>> GetAll(
            Expression<Func<T, bool>> expression = null,
            Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null,
            List<string> includes = null);
        /// <summary>
        /// The implementation returns the first match, or null when none matches.
        /// </summary>
        Task<T> Get(Expression<Func<T, bool>> expression, List<string> includes = null);
        Task Insert(T entity);
        void Update(T entity);
        Task Delete(int id);
        /// <summary>
        /// The id overload looks the row up first. This one removes the given instance.
        /// </summary>
        void Delete(T entity);
        void DeleteRange(IEnumerable<T> entities);
    }
}
