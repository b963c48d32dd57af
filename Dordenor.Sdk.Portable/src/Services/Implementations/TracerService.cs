using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Trace = Dordenor.Sdk.Abstractions.Data.Trace;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Collects trace entries in memory, in the order they were added, until cleared.
    /// </summary>
    public class TracerService : ITracerService
    {
        private readonly object sync = new object();
        private readonly List<Trace> traces = new List<Trace>();

        /// <summary>
        /// A copy, so callers may enumerate it while traces are added.
        /// </summary>
        public IList<Trace> Traces
        {
            get
            {
                lock (sync)
                {
                    return traces.ToList();
                }
            }
        }

        public void AddTrace(int hashCode, string info)
        {
            AddTrace(hashCode, info, false);
        }

        /// <summary>
        /// A debug entry is also written to the debug output.
        /// </summary>
        public void AddTrace(int hashCode, string info, bool debug)
        {
            var trace = new Trace { HashCode = hashCode, TimeStamp = DateTime.Now, Info = info };
            lock (sync)
            {
                traces.Add(trace);
            }

            if (debug)
            {
                Debug.WriteLine($"{trace.TimeStamp:O} [{hashCode}] {info}");
            }
        }

        /// <summary>
        /// One line per entry: time stamp, hash code and info, separated by tabs.
        /// </summary>
        public string ToFileFormat()
        {
            return string.Join(Environment.NewLine, Traces.Select(t => $"{t.TimeStamp:O}\t{t.HashCode}\t{t.Info}"));
        }

        public void Clear()
        {
            lock (sync)
            {
                traces.Clear();
            }
        }
    }
}
