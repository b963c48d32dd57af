/*
 * AddTrail, RegisterPlugins and Capture share one lock over the breadcrumb queue and the plugin
 * list. Capture builds a packet and stamps platform, release and environment on it. Under the lock
 * it moves the queued breadcrumbs into the packet and reads each plugin's tag. Outside the lock it
 * adds the user, app, device and OS contexts resolved from the scope. The output is one trace line
 * prefixed "sentry:" and the packet's event id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Portable.Sentry.Data;
using Dordenor.Sdk.Portable.Sentry.Logging;
using Dordenor.Sdk.Portable.Sentry.Utilities;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Keeps the last breadcrumbs and turns each captured event, with that trail, the plugin tags
    /// and the app, user, device and OS contexts, into a scrubbed JSON packet written to the trace
    /// output. The trail is emptied by each capture.
    /// </summary>
    public class SentryClient : ISentryClient
    {
        /// <summary>
        /// Upper bound on queued breadcrumbs; when it is passed, the oldest are dropped first.
        /// </summary>
        private const int MaxBreadcrumbs = 100;

        private readonly object sync = new object();
        private readonly Queue<Breadcrumb> breadcrumbs = new Queue<Breadcrumb>();
        private readonly List<ITagPlugin> tagPlugins = new List<ITagPlugin>();
        private readonly ILifetimeScope scope;
        private readonly AppSettings appSettings;

        public SentryClient(ILifetimeScope scope, AppSettings appSettings)
        {
            this.scope = scope;
            this.appSettings = appSettings;
        }

        public string Environment { get; set; }

        public string Release { get; set; }

        public string Platform { get; set; }

        public bool IgnoreBreadcrumbs { get; set; }

        public IScrubber LogScrubber { get; set; }

        public void AddTrail(Breadcrumb breadcrumb)
        {
            if (IgnoreBreadcrumbs || breadcrumb == null)
            {
                return;
            }

            lock (sync)
            {
                breadcrumbs.Enqueue(breadcrumb);
                // Dequeue takes from the head, so with 100 crumbs queued a 101st push drops the
                // oldest one and the count stays at 100.
                while (breadcrumbs.Count > MaxBreadcrumbs)
                {
                    breadcrumbs.Dequeue();
                }
            }
        }

        public void RegisterPlugins(params ITagPlugin[] tagPlugins)
        {
            lock (sync)
            {
                // Null entries are filtered out, so GetTag never runs on a null plugin.
                this.tagPlugins.AddRange(tagPlugins.Where(p => p != null));
            }
        }

        public string Capture(SentryEvent @event)
        {
            if (@event == null)
            {
                return null;
            }

            // The project is the last segment of the DSN path, as in https://key@host/project.
            var project = appSettings.Dsn?.TrimEnd('/').Split('/').LastOrDefault();
            // A registered IJsonPacketFactory replaces the default constructor; if the factory
            // returns null, the default packet is used instead.
            var packet = scope.ResolveOptional<IJsonPacketFactory>()?.Create(project, @event) ?? new JsonPacket(project, @event);
            packet.Platform = Platform;
            packet.Release = Release;
            packet.Environment = Environment;

            lock (sync)
            {
                // Copying and clearing under one lock means a crumb added concurrently lands in
                // exactly one packet, this one or the next.
                packet.Breadcrumbs.AddRange(breadcrumbs);
                breadcrumbs.Clear();

                // Tags are read on every capture, and a later plugin overwrites an earlier one
                // that returns the same key.
                foreach (var tag in tagPlugins.Select(p => p.GetTag()))
                {
                    packet.Tags[tag.Key] = tag.Value;
                }
            }

            packet.User = SentryUser.GetUser(scope.ResolveOptional<ISentryUserFactory>());
            // Without an app factory, the app context comes from AppSettings and
            // SentryUtil.AppStartTime. Device and OS stay null, and their keys are dropped, when
            // no factory is registered.
            packet.App = scope.ResolveOptional<ISentryAppFactory>()?.Create()
                ?? new SentryApp { AppName = appSettings.AppName, AppVersion = appSettings.AppVersion, AppStartTime = SentryUtil.AppStartTime };
            packet.Device = scope.ResolveOptional<ISentryDeviceFactory>()?.Create();
            packet.Os = scope.ResolveOptional<ISentryOsFactory>()?.Create();

            var json = JsonConvert.SerializeObject(packet);
            if (LogScrubber != null)
            {
                // Scrubbing runs on the finished JSON text, so it sees every part of the packet,
                // breadcrumbs and contexts included.
                json = LogScrubber.Scrub(json);
            }

            System.Diagnostics.Trace.WriteLine($"sentry: {json}");

            return packet.EventId;
        }

        public Task<string> CaptureAsync(SentryEvent @event)
        {
            // Runs the same synchronous capture on the thread pool, so it also empties the
            // breadcrumb queue.
            return Task.Run(() => Capture(@event));
        }
    }
}
