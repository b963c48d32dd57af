/*
 * Packet that SentryClient serializes. The constructor copies time, level and message from a
 * SentryEvent and gives the packet a fresh id. When the event carries an exception, it also
 * records the exception's runtime type name, message and stack trace. The caller fills in
 * platform, release, environment, breadcrumbs, tags and the context objects afterwards.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// One captured event in the shape of the Sentry event protocol.
    /// </summary>
    public class JsonPacket
    {
        public JsonPacket(string project, SentryEvent @event)
        {
            Project = project;
            // The "N" format gives 32 hex digits with no hyphens; this id is also what
            // SentryClient.Capture returns.
            EventId = Guid.NewGuid().ToString("N");
            // The time is copied from the event, so it records when the event was made, not when
            // the packet was built.
            Timestamp = @event.Timestamp;
            Level = @event.Level;
            Message = @event.Message;

            // Without an exception, Exception stays null and its key is left out of the JSON.
            if (@event.Exception != null)
            {
                // GetType gives the runtime type, so a derived exception is reported under its own
                // full name rather than the declared type.
                Exception = new SentryExceptionValue
                {
                    Type = @event.Exception.GetType().FullName,
                    Value = @event.Exception.Message,
                    Stacktrace = new SentryStacktrace(@event.Exception)
                };
            }
        }

        [JsonProperty(PropertyName = "event_id")]
        public string EventId { get; set; }

        [JsonProperty(PropertyName = "project", NullValueHandling = NullValueHandling.Ignore)]
        public string Project { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty(PropertyName = "level")]
        public ErrorLevel Level { get; set; }

        [JsonProperty(PropertyName = "message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "platform", NullValueHandling = NullValueHandling.Ignore)]
        public string Platform { get; set; }

        [JsonProperty(PropertyName = "release", NullValueHandling = NullValueHandling.Ignore)]
        public string Release { get; set; }

        [JsonProperty(PropertyName = "environment", NullValueHandling = NullValueHandling.Ignore)]
        public string Environment { get; set; }

        /// <summary>
        /// Tags and Breadcrumbs start as empty collections, so callers can add to them at once, and
        /// the JSON has both keys even when they are empty.
        /// </summary>
        [JsonProperty(PropertyName = "tags")]
        public Dictionary<string, string> Tags { get; set; } = new Dictionary<string, string>();

        [JsonProperty(PropertyName = "breadcrumbs")]
        public List<Breadcrumb> Breadcrumbs { get; set; } = new List<Breadcrumb>();

        [JsonProperty(PropertyName = "exception", NullValueHandling = NullValueHandling.Ignore)]
        public SentryExceptionValue Exception { get; set; }

        [JsonProperty(PropertyName = "user", NullValueHandling = NullValueHandling.Ignore)]
        public SentryUser User { get; set; }

        [JsonProperty(PropertyName = "app", NullValueHandling = NullValueHandling.Ignore)]
        public SentryApp App { get; set; }

        [JsonProperty(PropertyName = "device", NullValueHandling = NullValueHandling.Ignore)]
        public SentryDevice Device { get; set; }

        [JsonProperty(PropertyName = "os", NullValueHandling = NullValueHandling.Ignore)]
        public SentryOs Os { get; set; }
    }

    /// <summary>
    /// The exception of a packet: its type, message and frames.
    /// </summary>
    public class SentryExceptionValue
    {
        /// <summary>
        /// Type, value and stacktrace have no ignore rule, so under default serializer settings
        /// they are written as null when unset.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "stacktrace")]
        public SentryStacktrace Stacktrace { get; set; }
    }
}
