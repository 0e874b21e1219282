/*
 * Generic repository contract for ISqliteObj entities, pairing synchronous find, insert, update
 * and delete-all with Task-returning versions; each write returns a bool. Deleting a single entity
 * exists only on the async side.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IBaseRepository<T> where T : ISqliteObj
    {
        List<T> Find();
        T FindFirst();
        bool Insert(T entity);
        bool InsertAll(IEnumerable<T> entities);
        bool Update(T entity);
        bool DeleteAll();
        Task<List<T>> FindAsync();
        Task<bool> InsertAsync(T entity);
        Task<bool> InsertAllAsync(IEnumerable<T> entities);
        Task<bool> UpdateAsync(T entity);
        Task<bool> DeleteAsync(T entity);
        Task<bool> DeleteAllAsync();
    }
}
