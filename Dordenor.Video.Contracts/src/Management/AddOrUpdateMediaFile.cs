using System.Runtime.Serialization;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Management
{
  /// <summary>
  /// The media file to add, or to update when it already exists.
  /// </summary>
  [DataContract]
  public class AddOrUpdateMediaFileArgs
  {
    [DataMember(IsRequired = true)]
    public MediaFileManagementModel MediaFile { get; set; }
  }

  /// <summary>
  /// Carries only what ServiceResponse defines.
  /// </summary>
  [DataContract]
  public class AddOrUpdateMediaFileResponse : ServiceResponse
  {
  }
}
