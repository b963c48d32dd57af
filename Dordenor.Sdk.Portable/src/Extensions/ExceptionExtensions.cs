/*
 * Reports exceptions. Each call first prints the exception and its inner chain to the console and
 * forces a garbage collection for fatal errors. Then, if the container exists, it resolves
 * ISentryClient in a short scope and sends a SentryEvent. Exceptions thrown while resolving or
 * sending are swallowed, so a reporting failure does not reach the caller from that step. The
 * overloads taking the other ErrorLevel enums cast by numeric value and forward to the two main
 * methods.
 */
using Autofac;
using Dordenor.Modules.Mobile.Logging;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Services;
using Dordenor.Sdk.Portable.Sentry.Data;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The default level is Fatal, which also triggers GC.Collect; callers reporting handled
        /// errors pass a lower level such as Warning, as the request extensions do.
        /// </summary>
        public static void SendToSentry(this Exception ex, ErrorLevel errorLevel = ErrorLevel.Fatal)
        {
            LogToConsole(ex, errorLevel);
            ClearGC(errorLevel);

            // Before the container is built, the exception is only written to the console.
            if (AppContainer.Container != null)
            {
                using (var scope = AppContainer.Container.BeginLifetimeScope())
                {
                    try
                    {
                        var sentry = scope.Resolve<ISentryClient>();
                        sentry.Capture(new Sentry.Data.SentryEvent(ex, errorLevel));
                    }
                    catch (Exception)
                    {
                        //ignore exceptions due to problems with send exception to sentry
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as SendToSentry, but CaptureAsync is awaited inside the scope, so the scope
        /// is disposed only after sending completes.
        /// </summary>
        public static async Task SendToSentryAsync(this Exception ex, ErrorLevel errorLevel = ErrorLevel.Fatal)
        {
            LogToConsole(ex, errorLevel);
            ClearGC(errorLevel);
            
            if (AppContainer.Container != null)
            {
                using (var scope = AppContainer.Container.BeginLifetimeScope())
                {
                    try
                    {
                        var sentry = scope.Resolve<ISentryClient>();
                        await sentry.CaptureAsync(new Sentry.Data.SentryEvent(ex, errorLevel)).ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        //ignore exceptions due to problems with send exception to sentry
                    }
                }
            }
        }

        // The VellaTix parts pass either of their two ErrorLevels: the same levels in the same order.
        public static void SendToSentry(this Exception ex, VellaTix.Sdk.Portable.Sentry.Data.ErrorLevel errorLevel) => SendToSentry(ex, (ErrorLevel)errorLevel);

        public static Task SendToSentryAsync(this Exception ex, VellaTix.Sdk.Portable.Sentry.Data.ErrorLevel errorLevel) => SendToSentryAsync(ex, (ErrorLevel)errorLevel);

        public static void SendToSentry(this Exception ex, VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel errorLevel) => SendToSentry(ex, (ErrorLevel)errorLevel);

        public static Task SendToSentryAsync(this Exception ex, VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel errorLevel) => SendToSentryAsync(ex, (ErrorLevel)errorLevel);

        /// <summary>
        /// A full collection runs only for Fatal; any exception from GC.Collect is swallowed.
        /// </summary>
        private static void ClearGC(ErrorLevel errorLevel)
        {
            try
            {
                if (errorLevel == ErrorLevel.Fatal)
                {
                    GC.Collect();
                }
            }
            catch (Exception)
            {
                //ignore the exception due to garbage has been not been
                //cleared in case the fatal exception has been thrown
            }
        }

        /// <summary>
        /// A null exception prints nothing. The outer exception gets message, source, target, level
        /// and stack trace; each inner exception gets only message, source and target.
        /// </summary>
        private static void LogToConsole(Exception ex, ErrorLevel errorLevel)
        {
            if (ex == null)
            {
                return;
            }

            // The hash code prefix lets lines from one exception be grouped when console output
            // from several threads is interleaved.
            Console.WriteLine($@"=== Dordenor Exception ({ex.GetHashCode()}); Message: {ex.Message}.");
            Console.WriteLine($@"=== Dordenor Exception ({ex.GetHashCode()}); Source: {ex.Source}.");
            Console.WriteLine($@"=== Dordenor Exception ({ex.GetHashCode()}); Target: {ex.TargetSite}.");
            Console.WriteLine($@"=== Dordenor Exception ({ex.GetHashCode()}); Error level: {errorLevel.ToString()}.");
            Console.WriteLine($@"=== Dordenor Exception ({ex.GetHashCode()}); Stacktrace: {ex.StackTrace}.");

            // Walks the InnerException chain to its end by reassigning the local ex; the caller's
            // reference is not affected.
            while (ex.InnerException != null)
            {
                Console.WriteLine($@"=== Dordenor Inner Exception ({ex.InnerException.GetHashCode()}); Message: {ex.InnerException.Message}.");
                Console.WriteLine($@"=== Dordenor Inner Exception ({ex.InnerException.GetHashCode()}); Source: {ex.InnerException.Source}.");
                Console.WriteLine($@"=== Dordenor Inner Exception ({ex.InnerException.GetHashCode()}); Target: {ex.InnerException.TargetSite}.");

                ex = ex.InnerException;
            }
        }
    }
}
