/*
 * Stores AssetsCache records in SQLite and finds or deletes them by their FileReference value.
 * RemoveByReference first calls FindByReference to get the row, then deletes it. Whenever SQLite
 * reports the database as busy, either directly or wrapped as an inner exception, it waits 10 ms
 * and calls itself again.
 */
using System;
using System.Threading.Tasks;

using System.Linq;
using System.Linq.Expressions;
using SQLite.Net;
using SQLite.Net.Async;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class AssetsCacheRepository : BaseSqliteRepository<AssetsCache>, IAssetsCacheRepository
    {
        public AssetsCacheRepository() : base() { }
        public AssetsCacheRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Blocks on the async query through Result and returns the first row whose FileReference
        /// equals reference, or null when no row matches.
        /// </summary>
        public AssetsCache FindByReference(String reference)
        {
            return conn.Table<AssetsCache>().Where(e => e.FileReference == reference).FirstOrDefaultAsync().Result;
        }

        public bool RemoveByReference(String reference)
        {
            var e = FindByReference(reference);

            if (e != null)
            {
                try
                {
                    // Only a count of -1 maps to false, so a delete that reports 0 rows still
                    // returns true.
                    return (conn.DeleteAsync(e).Result != -1);
                }
                catch (SQLiteException sqle)
                {
                    if (sqle.Result == SQLite.Net.Interop.Result.Busy)
                    {
                        Task.Delay(10).Wait();

                        return RemoveByReference(reference);
                    }
                    else
                    {
                        throw sqle;
                    }
                }
                catch (Exception ex)
                {
                    // Reading Result wraps errors from the async call in an AggregateException, so
                    // the busy code is also looked for on the inner exception.
                    if (ex.InnerException != null && ex.InnerException is SQLiteException && (ex.InnerException as SQLiteException).Result == SQLite.Net.Interop.Result.Busy)
                    {
                        Task.Delay(10).Wait();

                        // Each busy retry starts the method over and reads the row again, with no
                        // limit on the number of attempts.
                        return RemoveByReference(reference);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                // A reference with no stored row counts as already removed.
                return true;
            }
        }
    }
}
