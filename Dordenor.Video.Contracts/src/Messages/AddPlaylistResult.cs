/*
 * Reply to creating a playlist, carrying the playlist's codename.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class AddPlaylistResult : ServiceResultBase
    {
        public string PlaylistCodename { get; set; }
    }
}
