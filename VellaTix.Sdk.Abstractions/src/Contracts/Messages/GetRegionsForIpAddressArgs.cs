/*
 * Request and response for the regions matched to one IP address. The token satisfies IUserArgs,
 * and the response is a plain list of region results.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRegionsForIpAddressArgs : IUserArgs
    {
        public string IpAddress { get; set; }
        public string Token { get; set; }
    }

    public class GetRegionsForIpAddressResponse : ServiceResponse
    {
        public List<RegionResult> Regions { get; set; }
    }
}
