/*
 * Keeps name=value pairs taken from header strings and returns them joined as one string.
 * AddOrUpdateLock parses each header and overwrites earlier values for the same name.
 * GetAllValueLock rebuilds "name=value;name=value". Both of these hold _syncer, while Add and
 * Count take no lock of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Common.Extensions
{
    public class DictionaryLock
    {
        HashSet<string> secondary = new HashSet<string>();

        /// <summary>
        /// Thw Dictionary Persist Forever  
        /// </summary>
        private Dictionary<string, string> _dictionary = new Dictionary<string, string>();
        private readonly object _syncer = new object();

        /// <summary>
        /// Remove-then-Add makes the last write win, instead of the ArgumentException that
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void Add(string key, string value)
        {
            if (_dictionary.ContainsKey(key))
            {
                _dictionary.Remove(key);
            }
            _dictionary.Add(key, value);
        }

        internal int Count()
        {
            return _dictionary.Count();
        }

        internal string GetAllValueLock()
        {
            lock (_syncer)
            {
                string returnValue = string.Empty;
                foreach (KeyValuePair<string, string> pair in this._dictionary)
                {
                    returnValue += pair.Key + "=" + pair.Value + ";";
                }
                // Example: {a:1, b:2} builds "a=1;b=2;", and the trailing separator is cut to give
                // "a=1;b=2"; an empty dictionary returns an empty string.
                if (!string.IsNullOrEmpty(returnValue))
                    returnValue = returnValue.Remove(returnValue.Length - 1);
                return returnValue;

            }
        }

        internal void AddOrUpdateLock(IEnumerable<string> headers, string response)
        {
            lock (_syncer)
            {
                foreach (string header in headers)
                {
                    // Only the text before the first ';' is used, so any attributes after it are
                    // ignored. Example: "sid=abc; Path=/" keeps "sid=abc" and stores sid → abc;
                    // "t=a=b" splits into three parts and is skipped.
                    var split = header.Split(';');
                    if (split == null || split.Length == 0)
                    {
                        continue;
                    }

                    var split5 = split[0].Split('=');

                    if (split5.Length != 2)
                    {
                        continue;
                    }


                    Add(split5[0], split5[1]);
                }
            }
        }

        internal void PrintHeaders(IEnumerable<string> enumerable)
        {

            foreach (string header in enumerable)
            {
            }
        }
    }
}
