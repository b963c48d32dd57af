/*
 * Lists playlists together with the id of the media content they are reported for.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class MediaContentPlaylistResult
    {
        public int MediaContentId { get; set; }

        public List<PlaylistResult> Playlists { get; set; }
    }
}
