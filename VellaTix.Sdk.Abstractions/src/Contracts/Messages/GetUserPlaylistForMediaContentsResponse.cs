/*
 * Response listing the playlist results for the requested media contents.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserPlaylistForMediaContentsResponse : ServiceResponse
    {
        public List<MediaContentPlaylistResult> PlaylistContents { get; set; }
    }
}
