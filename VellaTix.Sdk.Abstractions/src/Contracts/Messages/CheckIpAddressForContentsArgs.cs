/*
 * Asks, for one IP address, about each content id in a list.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckIpAddressForContentsArgs : IUserArgs
    {
        public string IpAddress { get; set; }
        public List<int> ContentIds { get; set; }
        public string Token { get; set; }
    }
}
