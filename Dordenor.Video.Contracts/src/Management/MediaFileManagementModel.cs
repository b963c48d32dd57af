using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public class MediaFileManagementModel
  {
    [DataMember]
    public string MediaFileRoleCodename { get; set; }

    [DataMember]
    public string MediaFileRoleName { get; set; }

    [DataMember]
    public string BaseName { get; set; }

    [DataMember]
    public string FileName { get; set; }

    [DataMember]
    public string Copyright { get; set; }

    [DataMember]
    public string ExternalId { get; set; }

    [DataMember]
    public int DurationSeconds { get; set; }
    /// <summary>
    /// In JSON the status is written as its member name, for example Transcoding rather than the
    /// number 1. DataContract serialization of the enum also uses the name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [DataMember]
    public MediaFileStatus Status { get; set; }

    [DataMember]
    public List<MediaFileFormatManagementModel> MediaFileFormats { get; set; }
  }
}
