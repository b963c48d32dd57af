/*
 * Args that carry a region codename for region-specific requests.
 */
namespace Dordenor.Video.Contracts
{
  public interface IRegionArgs
  {
    string RegionCodename { get; set; }
  }
}
