/*
 * Service response that carries a list of media content playlist results.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetUserPlaylistForMediaContentsResponse : ServiceResponse
    {
        public List<MediaContentPlaylistResult> PlaylistContents { get; set; }
    }
}
