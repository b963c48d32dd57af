using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.Portable.Sentry
{
    /// <summary>
    /// Keeps the last breadcrumbs and writes each captured event, with that trail, to the trace
    /// output; the events stay in <see cref="CapturedEvents"/> for the app to read.
    /// </summary>
    public class SentryClient : ISentryClient
    {
        private const int MaxBreadcrumbs = 100;

        private readonly object sync = new object();
        private readonly Queue<Breadcrumb> breadcrumbs = new Queue<Breadcrumb>();
        private readonly List<SentryEvent> capturedEvents = new List<SentryEvent>();

        public string Environment { get; set; }
        public string Release { get; set; }
        public string Platform { get; set; }
        public bool IgnoreBreadcrumbs { get; set; }

        public IReadOnlyList<SentryEvent> CapturedEvents
        {
            get { lock (sync) { return capturedEvents.ToList(); } }
        }

        public void AddTrail(Breadcrumb breadcrumb)
        {
            if (IgnoreBreadcrumbs || breadcrumb == null)
            {
                return;
            }

            lock (sync)
            {
                breadcrumbs.Enqueue(breadcrumb);
                while (breadcrumbs.Count > MaxBreadcrumbs)
                {
                    breadcrumbs.Dequeue();
                }
            }
        }

        public string Capture(SentryEvent @event)
        {
            if (@event == null)
            {
                return null;
            }

            var id = Guid.NewGuid().ToString("N");
            string trail;
            lock (sync)
            {
                capturedEvents.Add(@event);
                trail = string.Join(" > ", breadcrumbs.Select(b => b.Category));
                breadcrumbs.Clear();
            }

            Trace.WriteLine($"[sentry {Environment} {Release}] {@event.Level}: {@event.Message} {@event.Exception} (trail: {trail}) id={id}");
            return id;
        }

        public Task<string> CaptureAsync(SentryEvent @event)
        {
            return Task.FromResult(Capture(@event));
        }
    }
}
