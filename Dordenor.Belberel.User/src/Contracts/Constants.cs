/*
 * Holds the XML namespace shared by the partner-facing WCF service contracts.
 */
namespace Dordenor.Belberel.User.Contracts
{
    public class Constants
    {
        public const string PartnerServiceNamespace = "http://partner.example/go/partner/services";
    }
}
