/*
 * Request naming the media contents whose user playlist state is wanted; MediaContentRights holds,
 * per content id, whether it can be played and until when.
 */
using Dordenor.Common;
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
    public class GetUserPlaylistForMediaContentsArgs: IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public List<int> MediaContentIds { get; set; }
    }

    public class MediaContentRights
    {
        public int ContentId { get; set; }
        public bool CanPlay { get; set; }
        public DateTimeOffset? AvailableTo { get; set; }
    }
}
