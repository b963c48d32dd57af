namespace Dordenor.Video.Contracts.Management
{
  /// <summary>
  /// A media content as the management services add or update it (base of the movie and channel models).
  /// </summary>
  public class MediaContentManagementModel
  {
  }
}
