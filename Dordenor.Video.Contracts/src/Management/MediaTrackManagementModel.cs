/*
 * Describes one media track in management data: type and optional subtype, codec, bitrate, index,
 * name, MIME type, URL, language, manifest id and visibility.
 */
using System.Runtime.Serialization;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public class MediaTrackManagementModel
  {
    [JsonConverter(typeof(StringEnumConverter))]
    [DataMember]
    public MediaTrackType Type { get; set; }

    /// <summary>
    /// Nullable, so a track may have no subtype; when set, JSON writes the member name rather than
    /// its number.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [DataMember]
    public MediaTrackSubtype? SubType { get; set; }

    [DataMember]
    public string Codec { get; set; }

    [DataMember]
    public int? Bitrate { get; set; }

    [DataMember]
    public int? Index { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string MimeType { get; set; }

    [DataMember]
    public string Url { get; set; }

    /// <summary>
    /// IsRequired = false is already the DataMember default, so this member and ManifestId behave
    /// like the other optional members.
    /// </summary>
    [DataMember(IsRequired = false)]
    public string Language { get; set; }

    [DataMember(IsRequired = false)]
    public string ManifestId { get; set; }

    [DataMember]
    public bool IsVisible { get; set; }
  }
}
