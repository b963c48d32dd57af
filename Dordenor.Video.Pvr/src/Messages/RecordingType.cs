using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Pvr.Messages;

/// <summary>
/// Written as names; as flags, a combination is written as a comma-separated list of names.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
[Flags]
public enum RecordingType
{
    /// <summary>
    /// All is its own bit (1), not the union of LocalPvr and NPvr, so All | NPvr is a distinct
    /// value.
    /// </summary>
    All = 1,
    LocalPvr = 2,
    NPvr = 4,
    /// <summary>
    /// Recordings of single programmes (the newer API's name; the network PVR manager asks for it).
    /// </summary>
    Episode = 8
}
