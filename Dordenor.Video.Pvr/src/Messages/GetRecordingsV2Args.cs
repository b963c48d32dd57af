/*
 * Paged, filtered recordings query. Status, channels, time windows, program ids and type narrow
 * the results, while OrderBy, Page and Limit shape the page.
 */
using Dordenor.Video.Epg.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Dordenor.Video.Pvr.Messages;

public class GetRecordingsV2Args
{
    /// <summary>
    /// Null means no status filter; StringEnumConverter reads and writes both enum properties here
    /// as names.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public RecordStatus? RecordStatusFilter { get; set; }
    public string TokenValue { get; set; }
    public string PlatformCodename { get; set; }
    public string[] Channels { get; set; }
    [JsonConverter(typeof(StringEnumConverter))]
    public GetRecordingsV2OrderBy OrderBy { get; set; }
    public int Page { get; set; }
    public int Limit { get; set; }
    public DateTimeOffset? RecordingStart { get; set; }
    public DateTimeOffset? RecordingStop { get; set; }
    /// <summary>
    /// The bits combine; for example, Programs | Devices is 1 + 16 = 17.
    /// </summary>
    public RecordingFlags RecordingFlags { get; set; }
    public int[] ProgramIds { get; set; }
    public DateTimeOffset? RecordingStartBefore { get; set; }
    public DateTimeOffset? RecordingStopAfter { get; set; }
    /// <summary>
    /// Defaults to All, value 1, when the caller sets nothing.
    /// </summary>
    public RecordingType RecordingType { get; set; } = RecordingType.All; 
}

public enum RecordStatus
{
    Scheduled,
    Recorded,
    Failed
}

[Flags]
public enum RecordingFlags
{
    None = 0,
    Programs = 1 << 0,
    ProgramCategories = 1 << 1,
    ProgramImages = 1 << 2,
    ProgramProducts = 1 << 3,
    Devices = 1 << 4,
    Visible = 1 << 5,
    LocalRecording = 1 << 6
}

public enum GetRecordingsV2OrderBy
{
    StartTime,
    Title
}
