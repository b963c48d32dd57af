/*
 * Contract for a tile holding a Facebook like count as a nullable int.
 */
namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IFacebookLikeCounts
    {
        int? FacebookLikeCounts { get; set; }
    }
}
