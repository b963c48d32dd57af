/*
 * Describes a playlist by its display name and codename, with a predefined flag.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class PlaylistResult
    {
        public string DisplayName { get; set; }

        public string Codename { get; set; }

        public bool IsPredefined { get; set; }
    }
}
