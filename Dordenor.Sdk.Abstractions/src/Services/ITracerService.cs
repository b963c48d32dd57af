/*
 * Keeps a list of traces added by hash code and info, optionally flagged as debug, and can clear
 * them or export them as a string.
 */
using Dordenor.Sdk.Abstractions.Data;
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ITracerService
    {
        IList<Trace> Traces { get; }

        void AddTrace(int hashCode, string info);

        void AddTrace(int hashCode, string info, bool debug);

        /// <summary>
        /// Converts traces to file format (string).
        /// </summary>
        string ToFileFormat();

        void Clear();
    }
}
