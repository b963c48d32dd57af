using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Arguments of removing contents from a playlist.
    /// </summary>
    public class RemoveMediaContentPlaylistArgs
    {
        public string TokenValue { get; set; }
        public string PlatformCodename { get; set; }
        public Dordenor.Common.EntityIdentifier ContentEntityId { get; set; }
        public string PlaylistCodename { get; set; }
    }
}
