/*
 * Management-side collection identified by a codename, with a title; both are DataMembers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public class CollectionManagementModel
  {
    [DataMember]
    public string Codename { get; set; }

    [DataMember]
    public string Title { get; set; }
  }
}
