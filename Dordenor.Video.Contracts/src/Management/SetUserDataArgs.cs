/*
 * Partner request to set user data; DataContract deserialization requires Uid but lets Email be
 * omitted.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public class SetUserDataArgs
  {
    [DataMember(IsRequired = true)]
    public string Uid { get; set; }

    [DataMember(IsRequired = false)]
    public string Email { get; set; }
  }
}
