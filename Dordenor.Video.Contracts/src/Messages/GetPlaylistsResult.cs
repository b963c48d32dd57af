/*
 * Pairs request arguments, a token value and playlist codenames, with a service result that
 * returns a sequence of playlists.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPlaylistsArgs
    {
        public string TokenValue { get; set; }
        public string[] PlaylistCodenames { get; set; }
    }

    public class GetPlaylistsResult : ServiceResultBase
    {
        public System.Collections.Generic.IEnumerable<PlaylistResult> Playlists { get; set; }
    }
}
