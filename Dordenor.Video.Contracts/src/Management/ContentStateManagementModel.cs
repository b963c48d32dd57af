/*
 * Content lifecycle states numbered from 1, so the default value 0 matches no named member.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public enum ContentStateManagementModel
  {
    [EnumMember]
    New = 1,

    [EnumMember]
    Published = 2,

    [EnumMember]
    Unpublished = 3
  }
}
