/*
 * Request for a paged, filtered list of recordings. The caller supplies token, platform codename,
 * page and limit, and can add filters by channel, program, date, status and flags. Nullable dates
 * and status, and the optional channel list, let a caller leave a filter unset.
 */
using System;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRecordingsV2Args
    {
        /// <summary>
        /// Can be null if user have no authentication token
        /// </summary>
        public string? TokenValue { get; set; }
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Can be null/empty array if it is not needed to filter
        /// </summary>
        public string[] Channels { get; set; }
        /// <summary>
        /// Defaults to All. A new instance carries All, and so does a JSON payload that omits this
        /// field, because the initializer runs before deserialization fills the object.
        /// </summary>
        public RecordingType RecordingType { get; set; } = RecordingType.All;
        /// <summary>
        /// Written and read as the enum member's name rather than its number, so renaming a member
        /// changes the wire value.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public GetRecordingsV2OrderBy OrderBy { get; set; }
        public int Page { get; set; }
        public int Limit { get; set; }
        /// <summary>
        /// RecordingStart, RecordingStop, RecordingStartBefore and RecordingStopAfter are four
        /// independent nullable bounds; nothing here checks them against each other.
        /// </summary>
        public DateTimeOffset? RecordingStart { get; set; }
        public DateTimeOffset? RecordingStop { get; set; }
        /// <summary>
        /// Uses the same name-based encoding as OrderBy; null is written as null.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RecordStatus? RecordStatusFilter { get; set; }
        public RecordingFlags RecordingFlags { get; set; }
        
        public int[] ProgramIds { get; set; }
        public DateTimeOffset? RecordingStartBefore { get; set; }
        public DateTimeOffset? RecordingStopAfter { get; set; }
    }
}
