using System.Collections.Generic;
using VellaTix.Sdk.Services;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserPlaylistForMediaContentsArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public List<int> MediaContentIds { get; set; }
    }
}
