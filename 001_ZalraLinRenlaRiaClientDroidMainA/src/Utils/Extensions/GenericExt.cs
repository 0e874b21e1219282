/*
 * Pairs each element of a sequence with its zero-based position. Evaluation stays deferred, as
 * with Select.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Extensions
{
    public static class GenericExt
    {
        public static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> self)
        => self.Select((item, index) => (item, index)); 
    }
}
