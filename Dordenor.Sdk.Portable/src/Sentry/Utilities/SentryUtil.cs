using System;

namespace Dordenor.Sdk.Portable.Sentry.Utilities
{
    public static class SentryUtil
    {
        /// <summary>
        /// Set by the bootstrapper when the app starts; reported in the app context of each event.
        /// </summary>
        public static DateTimeOffset AppStartTime { get; set; }
    }
}
