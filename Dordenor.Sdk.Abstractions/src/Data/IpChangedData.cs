/*
 * Old and new IP address strings describing one IP change.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public class IpChangedData
    {
        public string NewIp { get; set; }

        public string OldIp { get; set; }
    }
}
