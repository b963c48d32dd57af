using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for giving a user playlist a new name; its codename stays.
    /// </summary>
    public class RenamePlaylistArgs
    {
        public string PlaylistCodename { get; set; }
        public string PlaylistName { get; set; }
        public string TokenValue { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class RenamePlaylistResult : ServiceResultBase
    {
    }
}
