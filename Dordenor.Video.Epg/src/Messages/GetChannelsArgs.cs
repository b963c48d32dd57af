/*
 * Channel request: a list of codenames, a platform codename and a ChannelFlags value.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class GetChannelsArgs
    {
        public List<string> ChannelsCodenames { get; set; }

        public string PlatformCodename { get; set; }

        public ChannelFlags ChannelFlags { get; set; }
    }
}
