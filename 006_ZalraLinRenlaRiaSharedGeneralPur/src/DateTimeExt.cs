/*
 * Converts between DateTime values and whole int seconds counted from midnight, 1 January 1970.
 */
using System;

namespace ZalraLin.RenlaRia.Common.Utils.Exstensions
{
    public static class DateTimeExt
    {
        public static int ToSeconds(this DateTime timestamp)
        {
            var ts = timestamp.Subtract(new DateTime(1970, 1, 1));
            // The cast drops fractional seconds, and dates before 1970 give negative values.
            return (int)ts.TotalSeconds;
        }

        public static DateTime CreateFromSeconds(int seconds)
        {
            var res = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            res = res.AddSeconds(seconds);

            return res;
        }
    }
}
