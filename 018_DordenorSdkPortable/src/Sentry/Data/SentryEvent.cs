using System;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// An error or a message to report, with its level.
    /// </summary>
    public class SentryEvent
    {
        public SentryEvent(Exception exception, ErrorLevel level = ErrorLevel.Error)
        {
            Exception = exception;
            Message = exception?.Message;
            Level = level;
        }

        public SentryEvent(string message, ErrorLevel level = ErrorLevel.Info)
        {
            Message = message;
            Level = level;
        }

        public Exception Exception { get; }

        public string Message { get; }

        public ErrorLevel Level { get; set; }

        public DateTimeOffset Timestamp { get; } = DateTimeOffset.UtcNow;
    }
}
