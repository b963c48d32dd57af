/*
 * Pairs a media content id with the list of playlists returned for that content.
 */
using System.Collections.Generic;
using PlaylistResult = Dordenor.Video.Contracts.Messages.PlaylistResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MediaContentPlaylistResult
    {
        public int MediaContentId { get; set; }

        public List<PlaylistResult> Playlists { get; set; }
    }
}
