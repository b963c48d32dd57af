using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Sentry.Data
{
    /// <summary>
    /// One step of the trail sent along with the next captured event.
    /// </summary>
    public class Breadcrumb
    {
        public Breadcrumb(string category)
        {
            Category = category;
            Timestamp = DateTimeOffset.UtcNow;
        }

        public Breadcrumb(string category, BreadcrumbType type) : this(category)
        {
            Type = type;
        }

        public string Category { get; }

        public DateTimeOffset Timestamp { get; }

        public BreadcrumbType? Type { get; }

        public BreadcrumbLevel Level { get; set; } = BreadcrumbLevel.Info;

        public string Message { get; set; }

        public Dictionary<string, string> Data { get; set; }
    }
}
