/*
 * Logging contract in which every method takes the caller's source path, member name and an
 * optional line number, so each entry can name its call site; Start, Step and Stop also take a
 * reference string alongside the message.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using System;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    public interface ILoggerProvider
    {
        void Start(string reference, string message, string path, string member, int? lineNumber);

        void Step(string reference, string message, string path, string member, int? lineNumber);

        void Stop(string reference, string message, string path, string member, int? lineNumber);

        void WriteLine(string message, string path, string member, int? lineNumber);

        void WriteException(Exception exception, string path, string member, int? lineNumber);

        void WriteException(string message, Exception exception, string path, string member, int? lineNumber);

        /// <summary>
        /// The nullable ErrorLevel lets a caller leave the severity unset.
        /// </summary>
        void WriteException(string message, Exception exception, ErrorLevel? errorLevel, string path, string member, int? lineNumber);

        void Break(string message, string path, string member, int? lineNumber);
    }
}
