using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public class GetPlaybackConditionsResponse : ServiceResponse
    {
        [DataMember]
        public Dictionary<int, PlaybackCondition> MediaContentConditions { get; set; }
    }
    
    /// <summary>
    /// A condition representing baked-in player configuration
    /// to determine playback rules for a media content.
    ///
    /// A playback condition can apply to a specific number of seconds
    /// through the playback,
    /// or the entire media content in which case both
    /// <see cref="PlaybackConditionEntry.StartSeconds"/>
    /// and <see cref="PlaybackConditionEntry.StopSeconds"/>
    /// is null and <seealso cref="PlaybackConditionEntry.StartSeconds"/> is 0.
    /// </summary>
    [DataContract]
    public class PlaybackCondition
    {
        /// <summary>
        /// A condition is valid for the current session if
        /// no date has been set
        /// or the date is in the future.
        /// </summary>
        [DataMember]
        public DateTimeOffset? ValidUntilDate { get; set; }
        [DataMember]
        public PlaybackConditionEntry[] PlaybackConditions { get; set; }

        public PlaybackCondition()
        {
        }
        /// <summary>
        /// Merges several conditions into one. Every input and its PlaybackConditions array must be
        /// non-null, or LINQ throws ArgumentNullException.
        /// </summary>
        public PlaybackCondition(IEnumerable<PlaybackCondition> conditions)
        {
            // Materialises once, so the two queries below don't enumerate the source twice.
            var arr = conditions as PlaybackCondition[] ?? conditions.ToArray();
            // The earliest set date wins and nulls are ignored. If no date is set the result is
            // null, so the merged condition never expires. E.g. 10:00, null, 12:00 gives 10:00.
            ValidUntilDate = arr.Where(c => c.ValidUntilDate != null).Select(c => c.ValidUntilDate).Min();
            // Entries are concatenated in input order, with duplicates kept.
            PlaybackConditions = arr.SelectMany(c => c.PlaybackConditions).ToArray();
        }
    }

    public class PlaybackConditionEntry
    {
        /// <summary>
        /// Null is 0
        /// </summary>
        [DataMember]
        public int? StartSeconds { get; set; }
        /// <summary>
        /// Null is whatever
        /// </summary>
        [DataMember]
        public int? StopSeconds { get; set; }
        [DataMember]
        public int PlaybackConditionFlag { get; set; }
    }
}
