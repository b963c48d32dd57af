/*
 * Three plain context objects that a packet carries under app, device and os: app name, version
 * and start time; device name, manufacturer and model; and OS name and version. Null strings are
 * left out of the JSON.
 */
using System;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// The app part of an event's contexts.
    /// </summary>
    public class SentryApp
    {
        [JsonProperty(PropertyName = "app_name", NullValueHandling = NullValueHandling.Ignore)]
        public string AppName { get; set; }

        [JsonProperty(PropertyName = "app_version", NullValueHandling = NullValueHandling.Ignore)]
        public string AppVersion { get; set; }

        /// <summary>
        /// AppStartTime cannot be null and has no ignore rule, so its key is always written; when
        /// left unset it holds DateTimeOffset.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "app_start_time")]
        public DateTimeOffset AppStartTime { get; set; }
    }

    /// <summary>
    /// The device part of an event's contexts.
    /// </summary>
    public class SentryDevice
    {
        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "manufacturer", NullValueHandling = NullValueHandling.Ignore)]
        public string Manufacturer { get; set; }

        [JsonProperty(PropertyName = "model", NullValueHandling = NullValueHandling.Ignore)]
        public string Model { get; set; }
    }

    /// <summary>
    /// The operating-system part of an event's contexts.
    /// </summary>
    public class SentryOs
    {
        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }
    }
}
