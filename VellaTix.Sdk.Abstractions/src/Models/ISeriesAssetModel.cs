/*
 * Holds the state of a series view: episode groups, the selected group's title and episodes, the
 * episode to play with its description, and flags for the season filter and the show-more button.
 */
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ISeriesAssetModel : IEpisodeToPlayModel
    {
        List<EpisodeGroup> EpisodeGroups { get; set; }
        string EpisodeToPlayDescription { get; set; }
        string SelectedGroupTitle { get; set; }
        ThreadSafeObservableCollection<TalladexUserTileEpisodeModel> SelectedGroupEpisodes { get; set; }
        bool IsSeasonFilterVisible { get; set; }
        bool IsShowMoreEpisodesButtonVisible { get; set; }
    }
}
