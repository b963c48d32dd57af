/*
 * Asks for channels by a list of codenames on a platform, with a ChannelFlags value.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetChannelsArgs
    {
        public List<string> ChannelsCodenames { get; set; }
        public string PlatformCodename { get; set; }
        public ChannelFlags ChannelFlags { get; set; }
    }
}
