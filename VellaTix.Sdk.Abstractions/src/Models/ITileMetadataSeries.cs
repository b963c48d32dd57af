/*
 * Adds season and episode texts to tile metadata, including a short form and a form joined with
 * the genre.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileMetadataSeries : ITileMetadata
    {
        string SeasonEpisodeShortForm { get; set; }
        string GenreWithSeasonEpisode { get; set; }
        string EpisodeNumber { get; set; }
        string SeasonNumber { get; set; }
    }
}
