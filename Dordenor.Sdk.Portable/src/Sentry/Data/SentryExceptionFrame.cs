/*
 * One stack frame in the form packets send, read from a System.Diagnostics.StackFrame.
 */
using System.Diagnostics;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// One frame of an exception's stack trace.
    /// </summary>
    public class SentryExceptionFrame
    {
        public SentryExceptionFrame(StackFrame frame)
        {
            // Every read is null-conditional, so a null frame, or a frame with no method, yields a
            // null module and function instead of throwing.
            var method = frame?.GetMethod();
            Module = method?.DeclaringType?.FullName;
            Function = method?.Name;
            // File name and line come from debug symbols. Without them the filename is null and
            // dropped from the JSON, and the line falls back to 0.
            Filename = frame?.GetFileName();
            LineNumber = frame?.GetFileLineNumber() ?? 0;
        }

        [JsonProperty(PropertyName = "module")]
        public string Module { get; set; }

        [JsonProperty(PropertyName = "function")]
        public string Function { get; set; }

        [JsonProperty(PropertyName = "filename", NullValueHandling = NullValueHandling.Ignore)]
        public string Filename { get; set; }

        [JsonProperty(PropertyName = "lineno")]
        public int LineNumber { get; set; }

        /// <summary>
        /// "Module.Function in file:line"; the file part only when symbols gave one.
        /// </summary>
        public override string ToString()
        {
            var text = $"{Module}.{Function}";
            return string.IsNullOrEmpty(Filename) ? text : $"{text} in {Filename}:{LineNumber}";
        }
    }
}
