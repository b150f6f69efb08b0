/*
 * Compares two DateTime values from year down to second, so 10:15:30.100 and 10:15:30.900 count as
 * equal; Kind is ignored.
 */
using System;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    public static class DateTimeExtensions
    {
        public static bool EqualsUpToSeconds(this DateTime dt1, DateTime dt2) =>
            dt1.Year == dt2.Year && dt1.Month == dt2.Month && dt1.Day == dt2.Day &&
            dt1.Hour == dt2.Hour && dt1.Minute == dt2.Minute && dt1.Second == dt2.Second;
    }
}
