/*
 * Contract for a tile carrying a Filmweb rating as a nullable double.
 */
namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IFilmwebRated
    {
        double? FilmwebRating { get; set; }
    }
}
