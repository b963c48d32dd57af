/*
 * One row of hourly-bucketed analytics: how many times an action occurred for a movie and media
 * file, split by source, category and platform.
 */
using System;

namespace Dordenor.Video.Contracts
{
    public class AnalyticsAggregateEntry
    {
        public System.DateTime Hour { get; set; }
        public string Source { get; set; }
        public string Category { get; set; }
        public string PlatformCodename { get; set; }
        public int MovieId { get; set; }
        public int MediaFileId { get; set; }
        public string Action { get; set; }
        public long Count { get; set; }
    }
}
