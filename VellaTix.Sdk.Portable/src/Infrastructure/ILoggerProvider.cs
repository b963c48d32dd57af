/*
 * Logging contract in which every method takes the caller's file path, member name and optional
 * line number along with the message or exception. Start, Step and Stop each also carry a
 * reference string.
 */
using System;
using VellaTix.Sdk.Portable.Sentry.Data;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    public interface ILoggerProvider
    {
        void Start(string reference, string message,
            string path,
            string member,
            int? lineNumber);

        void Step(string reference, string message,
            string path,
            string member,
            int? lineNumber);

        void Stop(string reference, string message,
            string path,
            string member,
            int? lineNumber);

        void WriteLine(string message,
            string path,
            string member,
            int? lineNumber);


        void WriteException(
            Exception exception,
            string path,
            string member,
            int? lineNumber);

        void WriteException(string message, Exception exception,
            string path,
            string member,
            int? lineNumber);

        /// <summary>
        /// Only this WriteException overload takes an optional ErrorLevel, which ranges from Fatal
        /// (0) to Debug (4).
        /// </summary>
        void WriteException(string message,  Exception exception,
            ErrorLevel? errorLevel,
            string path,
            string member,
            int? lineNumber);
    }
}
