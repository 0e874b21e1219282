/*
 * Generic SQLite repository that the entity repositories derive from. The first instance for a
 * given T opens a locked connection in the device's personal folder and wraps it in an async
 * connection; later instances for the same T reuse it, and every constructor then creates T's
 * table. Synchronous methods block on the async calls through Result or Wait, and table creation,
 * Insert, InsertAll and DeleteAll retry after a short pause while SQLite reports Busy. The Async
 * methods await the same connection with no retry.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SQLite.Net;
using SQLite.Net.Async;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using SQLite.Net.Interop;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    public abstract class BaseSqliteRepository<T> : IBaseRepository<T> where T : class, ISqliteObj, new()
    {
        /// <summary>
        /// File name used by the parameterless constructor, joined to the personal folder path.
        /// </summary>
        public const string DB_NAME = "main.db3";
        /// <summary>
        /// Milliseconds to wait before each Busy retry.
        /// </summary>
        protected const int RETRY_DELAY = 10;

        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each entity type T holds
        /// its own path and connection, set by its first instance and shared by later ones of that
        /// T.
        /// </summary>
        protected static string dbPath;
        private static SQLiteConnectionWithLock dbConnLock;
        private static SQLiteAsyncConnection dbConn;

        protected SQLiteAsyncConnection conn { get { return dbConn; } }

        public BaseSqliteRepository() : this(DB_NAME) { }

        /// <summary>
        /// dbname only matters when T has no connection yet; a later instance with another name
        /// still uses the first file.
        /// </summary>
        public BaseSqliteRepository(string dbname)
        {
            if (dbConn == null)
            {
                dbPath = Path.Combine(InterfacesResolver.Resolve<IDeviceHandler>().GetPersonalFolderPath(), dbname);

                dbConnLock = new SQLite.Net.SQLiteConnectionWithLock(
                            InterfacesResolver.Resolve<SQLite.Net.Interop.ISQLitePlatform>(),
                        new SQLiteConnectionString(dbPath, false));

                // The factory returns the same locked connection each time, so all async calls
                // share one handle.
                dbConn = new SQLiteAsyncConnection(() => dbConnLock);
            }
            // Runs on every construction, not only the first, so each new repository issues table
            // creation for T again.
            CreateTable();
        }

        /// <summary>
        /// Blocks until table creation for T finishes; a Busy SQLiteException leads to a
        /// RETRY_DELAY pause and another attempt, with no limit on attempts.
        /// </summary>
        private void CreateTable()
        {
            try
            {
                dbConn.CreateTableAsync<T>().Wait();
            }
            catch (SQLite.Net.SQLiteException exception)
            {
                if (exception.Result == Result.Busy)
                {
                    Task.Delay(RETRY_DELAY).Wait();
                    CreateTable();
                }
                else
                    throw exception;
            }
        }

        /// <summary>
        /// Loads every row of T into memory; an empty table gives an empty list.
        /// </summary>
        public List<T> Find()
        {
            return conn.Table<T>().ToListAsync().Result;
        }

        /// <summary>
        /// Returns the first row, or null when the table is empty.
        /// </summary>
        public T FindFirst()
        {
            return conn.Table<T>().FirstOrDefaultAsync().Result;
        }

        /// <summary>
        /// Success is any returned count other than -1. Busy errors retry by recursion after
        /// RETRY_DELAY ms, without a cap.
        /// </summary>
        public bool Insert(T entity)
        {
            try
            {
                return (conn.InsertAsync(entity).Result != -1);
            }
            catch (SQLite.Net.SQLiteException exception)
            {
                if (exception.Result == Result.Busy)
                {
                    Task.Delay(RETRY_DELAY).Wait();
                    return Insert(entity);
                }
                else
                {
                    throw exception;
                }
            }
            catch (Exception generalException)
            {
                // Result wraps task failures in an AggregateException, so the SQLite error is
                // sought as the direct inner exception; only that one level is checked.
                if (generalException.InnerException != null && generalException.InnerException is SQLiteException)
                {
                    SQLiteException exception = (generalException.InnerException as SQLiteException);

                    if (exception.Result == Result.Busy)
                    {
                        Task.Delay(RETRY_DELAY).Wait();
                        return Insert(entity);
                    }
                    else
                    {
                        throw generalException;
                    }
                }
                else
                {
                    throw generalException;
                }

            }
        }

        /// <summary>
        /// Same blocking and Busy-retry pattern as Insert for a whole batch; each retry enumerates
        /// entities again, so a lazy sequence is produced anew.
        /// </summary>
        public bool InsertAll(IEnumerable<T> entities)
        {
            try
            {
                return (conn.InsertAllAsync(entities).Result != -1);
            }
            catch (SQLite.Net.SQLiteException exception)
            {
                if (exception.Result == Result.Busy)
                {
                    Task.Delay(RETRY_DELAY).Wait();
                    return (InsertAll(entities));
                }
                else
                {
                    throw exception;
                }
            }
            catch (Exception generalException)
            {
                if (generalException.InnerException != null && generalException.InnerException is SQLiteException)
                {
                    SQLiteException exception = (generalException.InnerException as SQLiteException);

                    if (exception.Result == Result.Busy)
                    {
                        Task.Delay(RETRY_DELAY).Wait();
                        return (InsertAll(entities));
                    }
                    else
                    {
                        throw generalException;
                    }
                }
                else
                {
                    throw generalException;
                }

            }
        }

        /// <summary>
        /// No Busy retry here; failures surface from Result wrapped in an AggregateException.
        /// </summary>
        public bool Update(T entity)
        {
            return (conn.UpdateAsync(entity).Result != -1);
        }

        /// <summary>
        /// Removes every row of T with the same Busy handling as Insert.
        /// </summary>
        public bool DeleteAll()
        {
            try
            {
                return (conn.DeleteAllAsync<T>().Result != -1);
            }
            catch (SQLite.Net.SQLiteException exception)
            {
                if (exception.Result == Result.Busy)
                {
                    Task.Delay(RETRY_DELAY).Wait();
                    return DeleteAll();
                }
                else
                {
                    throw exception;
                }
            }
            catch(Exception generalException)
            {
                if (generalException.InnerException != null && generalException.InnerException is SQLiteException)
                {
                    SQLiteException exception = (generalException.InnerException as SQLiteException);

                    if (exception.Result == Result.Busy)
                    {
                        Task.Delay(RETRY_DELAY).Wait();
                        return DeleteAll();
                    }
                    else
                    {
                        throw generalException;
                    }
                }
                else
                {
                    throw generalException;
                }
            }
        }

        /// <summary>
        /// These variants await the connection directly, so SQLite errors arrive unwrapped and
        /// nothing is retried.
        /// </summary>
        public async Task<List<T>> FindAsync()
        {
            return await conn.Table<T>().ToListAsync();
        }

        public async Task<bool> InsertAsync(T entity)
        {
            return (await conn.InsertAsync(entity) != -1);
        }

        public async Task<bool> InsertAllAsync(IEnumerable<T> entities)
        {
            return (await conn.InsertAllAsync(entities) != -1);
        }

        public async Task<bool> UpdateAsync(T entity)
        {
            return (await conn.UpdateAsync(entity) != -1);
        }

        public async Task<bool> DeleteAsync(T entity)
        {
            return (await conn.DeleteAsync(entity) != -1);
        }

        public async Task<bool> DeleteAllAsync()
        {
            return (await conn.DeleteAllAsync<T>() != -1);
        }
    }
}
