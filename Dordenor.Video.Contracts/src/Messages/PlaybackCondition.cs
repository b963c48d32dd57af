using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace Dordenor.Video.Contracts.Messages
{
    [DataContract]
    public class PlaybackCondition
    {
        /// <summary>
        /// Parameterless constructor for deserialization; leaves both members null.
        /// </summary>
        public PlaybackCondition() { }

        /// <summary>
        /// Merges existing playback conditions of one media content into one
        /// </summary>
        public PlaybackCondition(IEnumerable<PlaybackCondition> conditions)
        {
            // Materializes the input once so the two queries below do not enumerate it twice; an
            // array is reused as is. A null argument throws.
            var playbackConditions = conditions as PlaybackCondition[] ?? conditions.ToArray();
            
            // Earliest expiry wins: dates of 1 May and 3 May merge to 1 May. Conditions without a
            // date are ignored, and if none has one the result stays null.
            var validUntilDate = playbackConditions
                .Where(c => c.ValidUntilDate.HasValue)
                .Select(c => c.ValidUntilDate)
                .Min();
            
            // Entries of all conditions are concatenated in input order and duplicates are kept.
            // Each condition must have a non-null PlaybackConditions array, or SelectMany throws.
            var playbackConditionEntries = playbackConditions
                .SelectMany(c => c.PlaybackConditions)
                .ToArray();
            ValidUntilDate = validUntilDate;
            PlaybackConditions = playbackConditionEntries;
        }

        /// <summary>
        /// Time ranges with flags that apply during playback.
        /// </summary>
        [DataMember]
        public PlaybackConditionEntry[] PlaybackConditions { get; set; }

        /// <summary>
        /// Until date, timewatched offset is returned also for expired playback conditions
        /// </summary>
        [DataMember]
        public DateTimeOffset? ValidUntilDate { get; set; }
    }
}
