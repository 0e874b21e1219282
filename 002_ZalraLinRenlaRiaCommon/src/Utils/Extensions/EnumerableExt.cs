using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class EnumerableExt
    {
        // The number of elements (none for a missing sequence).
        public static int EnumCount<T>(this IEnumerable<T> source) => source?.Count() ?? 0;
    }
}
