/*
 * Formats an optional timestamp in the device's local time with a caller-supplied format, for
 * example "HH:mm". A missing value gives an empty string.
 */
using System;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class DateUtil
    {
        public static string DateTimeOffsetFormat(DateTimeOffset? dateTimeOffset, string format)
        {
            if (!dateTimeOffset.HasValue)
            {
                return String.Empty;
            }

            return String.Format("{0:" + format + "}", dateTimeOffset.Value.LocalDateTime);
        }
    }
}
