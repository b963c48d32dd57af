/*
 * Progress data for one content item, stored by Realm as an embedded object, so it lives only
 * inside a parent Realm object. The duration, percent and From/To values are nullable;
 * ProgressSeconds and IsWatched always hold a value.
 */
using System;

using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ContinueResult : EmbeddedObject
    {
        #region Properties

        public int ContentId { get; set; }
        public string DenormalizedId { get; set; }
        public string Codename { get; set; }
        public int ProgressSeconds { get; set; }
        public int? DurationSeconds { get; set; }
        public double? ProgressPercent { get; set; }
        public DateTimeOffset ProgressUpdateTime { get; set; }
        public DateTimeOffset? From { get; set; }
        public DateTimeOffset? To { get; set; }
        public bool IsWatched { get; set; }
        public bool IsAdultContent { get; set; }
        #endregion
    }
}
