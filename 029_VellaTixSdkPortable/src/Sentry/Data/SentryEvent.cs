using System;

namespace VellaTix.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// An error or message to report, with its level.
    /// </summary>
    public class SentryEvent
    {
        public SentryEvent(Exception exception, global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel level = global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel.Error)
        {
            Exception = exception;
            Message = exception == null ? null : new SentryMessage(exception.Message);
            Level = level;
        }

        public SentryEvent(SentryMessage message, global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel level = global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel.Info)
        {
            Message = message;
            Level = level;
        }

        public SentryEvent(string message, global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel level = global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel.Info)
            : this(new SentryMessage(message), level)
        {
        }

        public Exception Exception { get; }

        public SentryMessage Message { get; }

        public global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel Level { get; set; }

        public DateTimeOffset Timestamp { get; } = DateTimeOffset.UtcNow;
    }
}
