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

        /// <summary>
        /// A message of the VellaTix parts, at their level (the same levels in the same order).
        /// </summary>
        public SentryEvent(VellaTix.Sdk.Portable.Sentry.Data.SentryMessage message, VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel level)
            : this(message?.Message, (ErrorLevel)level)
        {
        }

        public Exception Exception { get; }

        public string Message { get; }

        public ErrorLevel Level { get; set; }

        public DateTimeOffset Timestamp { get; } = DateTimeOffset.UtcNow;
    }
}
