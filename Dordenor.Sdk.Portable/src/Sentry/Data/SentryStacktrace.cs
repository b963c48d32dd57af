/*
 * Converts an exception's stack trace into Sentry frame objects serialized under "frames", and can
 * print them back in the usual "   at ..." text form.
 */
using System;
using System.Linq;
using Dordenor.Sdk.Portable.Infrastructure;
using Newtonsoft.Json;
using Autofac;
using System.Diagnostics;
using System.Text;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public class SentryStacktrace
    {
        [JsonProperty(PropertyName = "frames")]
        public SentryExceptionFrame[] Frames { get; set; }

        public SentryStacktrace(Exception exception)
        {
            // A null exception leaves Frames null.
            if (exception is null)
            {
                return;
            }
            using var lifetimeScope = AppContainer.Container.BeginLifetimeScope();

            // The true flag asks for file and line information where debug symbols allow it.
            var stackTrace = new StackTrace(exception, true);
            var frames = stackTrace.GetFrames();
            // A trace without frames leaves Frames null.
            Frames = frames?.Select(f => new SentryExceptionFrame(f))?.ToArray();
        }

        public override string ToString()
        {
            // Null or empty Frames print as an empty string.
            if (Frames is null || Frames.Any() == false)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            foreach (var sentryExceptionFrame in Frames)
            {
                sb.Append("   at ");
                sb.Append(sentryExceptionFrame);
                sb.AppendLine();
            }

            return sb.ToString();
        }
    }
}
