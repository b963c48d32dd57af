/*
 * Marks a tile as an episode and links it to its series and its neighbouring episodes. Episode and
 * season numbers are strings, not ints.
 */
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IEpisodeModel
    {
        bool IsEpisode { get; set; }
        TileSeriesDataModel Series { get; set; }
        TalladexUserTileEpisodeModel NextEpisode { get; set; }
        TalladexUserTileEpisodeModel PreviousEpisode { get; set; }
        string EpisodeNumber { get; set; }
        string SeasonNumber { get; set; }
    }
}
