/*
 * Request for the user's playlist entries for the given media content ids, with token and platform
 * from the shared interfaces.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserPlaylistForMediaContentsArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public List<int> MediaContentIds { get; set; }
    }
}
