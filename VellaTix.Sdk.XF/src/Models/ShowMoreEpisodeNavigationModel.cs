/*
 * Plain carrier of series details, episode tiles, filter state and a group title, with no change
 * notification or checks; every property stays null until set.
 */
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Portable.Models.Filters;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Models
{
    public class ShowMoreEpisodeNavigationModel
    {
        public GetSeriesDetailsResponse SerialDetails { get; set; }
        public List<TalladexAssetModel> EpisodesVodTiles { get; set; }
        public FilterSelectModel FilterSelectModel { get; set; }
        public FilterOptionModel SelectedOption { get; set; }
        public string EpisodeToPlayGroupTitle { get; set; }
    }
}
