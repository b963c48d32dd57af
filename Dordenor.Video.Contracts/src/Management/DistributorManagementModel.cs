namespace Dordenor.Video.Contracts.Management
{
  /// <summary>
  /// The distributor of a movie (see MovieManagementModel).
  /// </summary>
  public class DistributorManagementModel
  {
  }
}
