/*
 * Each method checks Provider at the moment of the call, so setting or clearing it takes effect on
 * the next call. Without a provider the text goes through Debug.WriteLine, whose calls the
 * compiler drops unless DEBUG is defined, and it carries the member name but not the file or line.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    /// <summary>
    /// The SDK's log: each call names its caller and goes to the logger provider registered at
    /// start, or to the debug output while none is. Start/Step/Stop time a piece of work under
    /// one reference.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Static and settable at any time; while it is null every method falls back to the debug
        /// output.
        /// </summary>
        public static ILoggerProvider Provider { get; set; }

        /// <summary>
        /// The reference comes back through out so the caller can pass it to Step and Stop; the
        /// caller-info parameters are filled by the compiler and are meant to be left unset.
        /// </summary>
        public static void Start(out string reference, string message = null, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
        {
            // Format "N" gives 32 hex digits without hyphens; a new one per call, so two
            // overlapping timings never share a reference.
            reference = Guid.NewGuid().ToString("N");
            if (Provider != null) Provider.Start(reference, message, path, member, lineNumber);
            else Debug.WriteLine($"[{reference}] start {member} {message}");
        }

        public static void Step(string reference, string message = null, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
        {
            if (Provider != null) Provider.Step(reference, message, path, member, lineNumber);
            else Debug.WriteLine($"[{reference}] step {member} {message}");
        }

        public static void Stop(string reference, string message = null, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
        {
            if (Provider != null) Provider.Stop(reference, message, path, member, lineNumber);
            else Debug.WriteLine($"[{reference}] stop {member} {message}");
        }

        public static void WriteLine(string message, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
        {
            if (Provider != null) Provider.WriteLine(message, path, member, lineNumber);
            else Debug.WriteLine($"{member}: {message}");
        }

        public static void WriteException(Exception exception, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
            => WriteException(null, exception, null, path, member, lineNumber);

        public static void WriteException(string message, Exception exception, ErrorLevel? errorLevel = null, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
        {
            // The fallback writes the exception through its ToString, so its type, message and
            // stack trace appear; a null message interpolates as an empty string.
            if (Provider != null) Provider.WriteException(message, exception, errorLevel, path, member, lineNumber);
            else Debug.WriteLine($"{member}: {message} {exception}");
        }

        /// <summary>Marks a state that should not happen.</summary>
        public static void Break(string message = null, [CallerFilePath] string path = null, [CallerMemberName] string member = null, [CallerLineNumber] int lineNumber = 0)
        {
            if (Provider != null) Provider.Break(message, path, member, lineNumber);
            else Debug.WriteLine($"{member}: {message}");
        }
    }
}
