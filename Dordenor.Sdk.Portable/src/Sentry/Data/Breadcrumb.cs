/*
 * Serializable breadcrumb whose JSON keys follow the Sentry breadcrumb fields. Category and
 * timestamp are fixed at construction, level defaults to Info, and type, message and data are left
 * out of the JSON while they are null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// One step of the trail sent along with the next captured event.
    /// </summary>
    public class Breadcrumb
    {
        public Breadcrumb(string category)
        {
            Category = category;
            // The timestamp is taken in UTC when the crumb is built, not when it is sent.
            Timestamp = DateTimeOffset.UtcNow;
        }

        public Breadcrumb(string category, BreadcrumbType type) : this(category)
        {
            Type = type;
        }

        [JsonProperty(PropertyName = "timestamp")]
        public DateTimeOffset Timestamp { get; }

        [JsonProperty(PropertyName = "category")]
        public string Category { get; }

        /// <summary>
        /// Type has no setter, so only the two-argument constructor can give it a value; otherwise
        /// it stays null and its key is omitted.
        /// </summary>
        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore)]
        public BreadcrumbType? Type { get; }

        [JsonProperty(PropertyName = "level")]
        public BreadcrumbLevel Level { get; set; } = BreadcrumbLevel.Info;

        [JsonProperty(PropertyName = "message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "data", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, string> Data { get; set; }
    }
}
