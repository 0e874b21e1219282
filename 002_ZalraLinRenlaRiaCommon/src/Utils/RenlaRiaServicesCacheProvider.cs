/*
 * Keeps one shared, thread-safe map from request hash to RenlaRiaServicesCache. Entries are added
 * or replaced by their HashRequest, read through TryGetValue, which treats expired entries as
 * missing, and removed one at a time or all at once.
 */
using System.Collections.Concurrent;
using System.Net.Http;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public class RenlaRiaServicesCacheProvider
    {
        private static object locker = new object();
        private static RenlaRiaServicesCacheProvider instance;
        /// <summary>
        /// Double-checked locking creates the shared instance once. The constructor stays public,
        /// so separate providers can still be created.
        /// </summary>
        public static RenlaRiaServicesCacheProvider Instance {
            get {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new RenlaRiaServicesCacheProvider();
                        }
                    }
                }
                return instance;
            }
        }

        ConcurrentDictionary<string, RenlaRiaServicesCache> dict;
        public RenlaRiaServicesCacheProvider()
        {
            dict = new ConcurrentDictionary<string, RenlaRiaServicesCache>();
        }

        /// <summary>
        /// An expired entry is reported as absent, with res set to null, but it stays in the
        /// dictionary until it is replaced, removed or reset.
        /// </summary>
        public bool TryGetValue(string key, out RenlaRiaServicesCache res)
        {
            var result = dict.TryGetValue(key, out res);
            if (result)
            {
                if (res.IsExpired())
                {
                    res = null;
                }
                result = res != null;
            }
            else
            {
                res = null;
                result = false;
            }
            return result;
        }

        public void AddOrUpdate(RenlaRiaServicesCache cache)
        {
            // An entry with the same hash is replaced. A null HashRequest makes
            // ConcurrentDictionary throw ArgumentNullException.
            dict.AddOrUpdate(cache.HashRequest,cache, (arg1, arg2) => cache);
        }

        public void Remove(RenlaRiaServicesCache cache)
        {

            RenlaRiaServicesCache temp;
            dict.TryRemove(cache.HashRequest, out temp);
        }

        public void ResetCache()
        {
            dict.Clear();
        }
    }
}
