/*
 * Request to add one content, identified by entity id, to a playlist chosen by codename on a
 * platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class AddMediaContentPlaylistArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }

        public EntityIdentifier ContentEntityId { get; set; }

        public string PlaylistCodename { get; set; }

        public string TokenValue { get; set; }
    }
}
