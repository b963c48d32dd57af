using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for removing a content from a playlist (the counterpart of AddMediaContentPlaylistArgs).
    /// </summary>
    public class RemoveMediaContentPlaylistArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public EntityIdentifier ContentEntityId { get; set; }
        public string PlaylistCodename { get; set; }
        public string TokenValue { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class RemoveMediaContentPlaylistResult : ServiceResultBase
    {
    }
}
