/*
 * Holds the XML namespace URI that partner service contracts use.
 */
namespace Dordenor.Video.Contracts.Management
{
  public class VideoManagementContractsConstants
  {
    public const string PartnerServiceNamespace = "http://vod-platform.example/partner/services";
  }
}
