using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for deleting a user playlist by its codename.
    /// </summary>
    public class RemovePlaylistArgs
    {
        public string PlaylistCodename { get; set; }
        public string TokenValue { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class RemovePlaylistResult : ServiceResultBase
    {
    }
}
