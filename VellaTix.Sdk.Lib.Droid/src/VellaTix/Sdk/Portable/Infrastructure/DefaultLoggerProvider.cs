/*
 * Turns each log call into one line of text and hands it to WriteLineInternal. Start, Step and
 * Stop prefix the message with the bracketed reference and the phase. All WriteException overloads
 * end in the fullest one. Every public method goes through Write, which adds the caller's file
 * name, line and member before the message. A subclass can redirect the output by overriding
 * WriteLineInternal, without changing any formatting.
 */
using System;
using System.Diagnostics;
using System.IO;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Writes every log call as one line naming its caller (file, member, line) to the debug
    /// output; platforms override <see cref="WriteLineInternal"/> to send the line elsewhere too.
    /// </summary>
    public class DefaultLoggerProvider : ILoggerProvider
    {
        public void Start(string reference, string message, string path, string member, int? lineNumber)
            => Write($"[{reference}] start {message}", path, member, lineNumber);

        public void Step(string reference, string message, string path, string member, int? lineNumber)
            => Write($"[{reference}] step {message}", path, member, lineNumber);

        public void Stop(string reference, string message, string path, string member, int? lineNumber)
            => Write($"[{reference}] stop {message}", path, member, lineNumber);

        public void WriteLine(string message, string path, string member, int? lineNumber)
            => Write(message, path, member, lineNumber);

        /// <summary>
        /// Both shorter overloads pass a null error level, so their lines always start with
        /// "Error".
        /// </summary>
        public void WriteException(Exception exception, string path, string member, int? lineNumber)
            => WriteException(null, exception, null, path, member, lineNumber);

        public void WriteException(string message, Exception exception, string path, string member, int? lineNumber)
            => WriteException(message, exception, null, path, member, lineNumber);

        /// <summary>
        /// A null level prints as "Error". A null message leaves an empty gap. The exception adds
        /// its ToString text, usually type, message and stack trace. Example: level null, message
        /// "load", exception e gives "Error: load " followed by e's text.
        /// </summary>
        public void WriteException(string message, Exception exception, ErrorLevel? errorLevel, string path, string member, int? lineNumber)
            => Write($"{errorLevel?.ToString() ?? "Error"}: {message} {exception}", path, member, lineNumber);

        public void Break(string message, string path, string member, int? lineNumber)
            => Write("break: " + message, path, member, lineNumber);

        void Write(string message, string path, string member, int? lineNumber)
            => WriteLineInternal($"{Path.GetFileName(path)}:{lineNumber} {member}: {message}");

        /// <summary>
        /// Debug.WriteLine calls only exist in builds compiled with DEBUG, so in other builds this
        /// base version writes nothing unless it is overridden.
        /// </summary>
        protected virtual void WriteLineInternal(string str)
        {
            Debug.WriteLine(str);
        }
    }
}
