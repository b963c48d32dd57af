/*
 * Movie data for management that adds a timestamp, an optional year, a subtitle and a distributor
 * to the base media content model.
 */
namespace Dordenor.Video.Contracts.Management
{
  public class MovieManagementModel : MediaContentManagementModel
  {
    public long MovieTimestamp { get; set; }

    public int? Year { get; set; }

    public string Subtitle { get; set; }

    public DistributorManagementModel Distributor { get; set; }
  }
}
