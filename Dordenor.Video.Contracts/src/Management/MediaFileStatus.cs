/*
 * Media file states Initiated, Transcoding, Failed and Completed, numbered 0 to 3 and serialized
 * by name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public enum MediaFileStatus
  {
    [EnumMember]
    Initiated,
    [EnumMember]
    Transcoding,
    [EnumMember]
    Failed,
    [EnumMember]
    Completed
  }
}
