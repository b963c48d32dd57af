/*
 * Response for SetUserData that adds nothing to ServiceResponse.
 */
using System.Runtime.Serialization;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Management
{
  [DataContract]
  public class SetUserDataResponse : ServiceResponse
  {
  }
}
