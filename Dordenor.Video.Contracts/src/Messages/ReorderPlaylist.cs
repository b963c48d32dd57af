using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Puts the playlist's contents in the order of ContentEntityIds.
    /// </summary>
    public class ReorderPlaylistArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public EntityIdentifier[] ContentEntityIds { get; set; }
        public string PlaylistCodename { get; set; }
        public string TokenValue { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class ReorderPlaylistResult : ServiceResultBase
    {
    }
}
