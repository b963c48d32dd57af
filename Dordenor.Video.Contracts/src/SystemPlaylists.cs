/*
 * Codenames of the built-in playlists: favourites, to-watch and watched.
 */
namespace Dordenor.Video.Contracts
{
    public sealed class SystemPlaylists
    {
        public const string Favourites = "favourites";
        public const string ToWatch = "to-watch";
        public const string Watched = "watched";
    }
}
