using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Playlists containing the given media content.
    /// </summary>
    public class MediaContentPlaylistResult
    {
        public int MediaContentId { get; set; }

        public List<PlaylistResult> Playlists { get; set; }
    }
}
