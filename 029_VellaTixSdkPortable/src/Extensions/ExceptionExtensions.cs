using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.Portable.Extensions
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Extensions.ExceptionExtensions (018): reports an
    // exception through the app's Sentry client, when the container is built.
    public static class ExceptionExtensions
    {
        public static void SendToSentry(this Exception ex, ErrorLevel errorLevel = ErrorLevel.Fatal)
        {
            Trace.WriteLine($"[{errorLevel}] {ex}");
            var sentry = ResolveSentryClient();
            try
            {
                sentry?.Capture(new SentryEvent(ex, ToEventLevel(errorLevel)));
            }
            catch (Exception)
            {
                // Reporting must never throw.
            }
        }

        public static async Task SendToSentryAsync(this Exception ex, ErrorLevel errorLevel = ErrorLevel.Fatal)
        {
            Trace.WriteLine($"[{errorLevel}] {ex}");
            var sentry = ResolveSentryClient();
            try
            {
                if (sentry != null)
                {
                    await sentry.CaptureAsync(new SentryEvent(ex, ToEventLevel(errorLevel))).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // Reporting must never throw.
            }
        }

        // Callers that import only 027's Infrastructure pass its ErrorLevel (same members, same order).
        public static void SendToSentry(this Exception ex, global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel errorLevel)
        {
            SendToSentry(ex, (ErrorLevel)(int)errorLevel);
        }

        public static Task SendToSentryAsync(this Exception ex, global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel errorLevel)
        {
            return SendToSentryAsync(ex, (ErrorLevel)(int)errorLevel);
        }

        private static global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel ToEventLevel(ErrorLevel errorLevel)
        {
            return (global::VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel)(int)errorLevel;
        }

        private static ISentryClient ResolveSentryClient()
        {
            if (AppContainer.Container == null)
            {
                return null;
            }

            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                return scope.ResolveOptional<ISentryClient>();
            }
        }
    }
}
