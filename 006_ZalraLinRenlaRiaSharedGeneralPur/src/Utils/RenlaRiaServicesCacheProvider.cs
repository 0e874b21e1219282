/*
 * Keeps response caches in a thread-safe dictionary keyed by each entry's request hash, and offers
 * a lazily created shared instance. TryGetValue treats an expired entry as a miss but leaves it
 * stored until AddOrUpdate replaces it, Remove drops it or ResetCache clears all entries.
 */
using System.Collections.Concurrent;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils
{
    public class RenlaRiaServicesCacheProvider
    {
        private static object locker = new object();

        private static RenlaRiaServicesCacheProvider instance;

        private ConcurrentDictionary<string, RenlaRiaServicesCache> dict;

        public static RenlaRiaServicesCacheProvider Instance
        {
            get
            {
                // Checked again inside the lock so that threads racing past the first check still
                // create a single instance.
                if (instance == null)
                    lock (locker)
                    {
                        if (instance == null)
                            instance = new RenlaRiaServicesCacheProvider();
                    }

                return instance;
            }
        }

        public RenlaRiaServicesCacheProvider()
        {
            dict = new ConcurrentDictionary<string, RenlaRiaServicesCache>();
        }

        public bool TryGetValue(string key, out RenlaRiaServicesCache res)
        {
            var ret = dict.TryGetValue(key, out res);
            if (ret)
            {
                if (res.IsExpired())
                    res = null;

                ret = res != null;
            }
            else
            {
                res = null;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// The entry's HashRequest is the key, so SetRequest must have set it; a null key makes the
        /// dictionary throw ArgumentNullException. A second entry with the same hash replaces the
        /// first.
        /// </summary>
        public void AddOrUpdate(RenlaRiaServicesCache cache)
        {
            dict.AddOrUpdate(cache.HashRequest, cache, (arg1, arg2) =>
            {
                return cache;
            });
        }

        public void Remove(RenlaRiaServicesCache cache)
        {
            RenlaRiaServicesCache res;
            dict.TryRemove(cache.HashRequest, out res);
        }

        public void ResetCache()
        {
            dict.Clear();
        }
    }
}
