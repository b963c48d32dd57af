/*
 * Request to create a named playlist for the token's user.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class AddPlaylistArgs
    {
        public string PlaylistName { get; set; }
        public string TokenValue { get; set; }
    }
}
