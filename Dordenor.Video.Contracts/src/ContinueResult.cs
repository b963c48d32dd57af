/*
 * One entry in a user's continue-watching list: the content's identity, how far playback got, when
 * that progress was last saved, an optional availability window, and flags for watched and adult
 * content.
 */
using System;

namespace Dordenor.Video.Contracts
{
    public class ContinueResult
    {
        public int ContentId { get; set; }

        ///<summary>
        /// ID denromalizowane (OrganizationId.SpaceId.ContentType.ProviderType.ProviderId)
        ///</summary>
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
    }
}
