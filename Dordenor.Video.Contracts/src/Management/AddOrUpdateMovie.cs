using System.Runtime.Serialization;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Management
{
  /// <summary>
  /// The movie to add, or to update when it already exists.
  /// </summary>
  [DataContract]
  public class AddOrUpdateMovieArgs
  {
    [DataMember(IsRequired = true)]
    public MovieManagementModel Movie { get; set; }
  }

  /// <summary>
  /// Carries only what ServiceResponse defines.
  /// </summary>
  [DataContract]
  public class AddOrUpdateMovieResponse : ServiceResponse
  {
  }
}
