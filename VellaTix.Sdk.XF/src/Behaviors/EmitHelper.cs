using System;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.XF
{
    /// <summary>
    /// Small helpers shared by behaviors and converters: error logging and player date text.
    /// </summary>
    internal static class EmitHelper
    {
        public static void LogException(Exception exception, string message)
        {
            Logger.WriteException(message, exception);
        }

        /// <summary>
        /// The date in the device's local time, in the given format.
        /// </summary>
        public static string GetPlayerLocalDateTime(DateTime date, string format)
        {
            return date.ToLocalTime().ToString(format);
        }
    }
}
