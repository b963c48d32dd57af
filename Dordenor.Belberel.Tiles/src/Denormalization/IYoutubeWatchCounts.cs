/*
 * Contract for a tile with a YouTube watch count as a nullable int.
 */
namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IYoutubeWatchCounts
    {
        int? YoutubeWatchCounts { get; set; }
    }
}
