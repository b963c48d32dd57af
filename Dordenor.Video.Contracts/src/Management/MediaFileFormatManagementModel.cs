namespace Dordenor.Video.Contracts.Management
{
  /// <summary>
  /// A format of a media file (see MediaFileManagementModel).
  /// </summary>
  public class MediaFileFormatManagementModel
  {
  }
}
