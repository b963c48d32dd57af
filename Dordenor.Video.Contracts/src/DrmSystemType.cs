/*
 * Names three DRM systems; DataContract and EnumMember let WCF serialize each member by name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts
{
  [DataContract]
  public enum DrmSystemType
  {
    [EnumMember]
    PlayReady,
    [EnumMember]
    Widevine,
    [EnumMember]
    FairPlay
  }
}
