/*
 * Gathers the search page's settings into one object built from the live-search configuration. The
 * live-search timing is copied in the constructor, while the history limit and the result groups
 * start with fixed values. Callers look up a result group by its codename key and format tags
 * through the same instance.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The search page's settings: the live-search timing (from the live-search settings), how
    /// many past queries are shown, and the result groups shown as carousels (programmes as
    /// photos, VODs and series as posters; channels have their own row).
    /// </summary>
    public class SearchSettingsConfiguration : ISearchSettingsConfiguration<SearchGroupDefinition>
    {
        /// <summary>
        /// The live-search values are read once here, so later changes to that configuration do not
        /// reach this object unless the setters are used.
        /// </summary>
        public SearchSettingsConfiguration(ILiveSearchConfiguration liveSearchConfiguration)
        {
            LiveSearchWaitMilliseconds = liveSearchConfiguration.LiveSearchWaitMilliseconds;
            LiveSearchAfterCharactersCount = liveSearchConfiguration.LiveSearchAfterCharactersCount;
        }

        /// <summary>
        /// Defaults to 5, and the setter lets it be overridden.
        /// </summary>
        public int HistoryLimit { get; set; } = 5;

        public int LiveSearchWaitMilliseconds { get; set; }

        public int LiveSearchAfterCharactersCount { get; set; }

        /// <summary>
        /// Each key matches its definition's Codename. "vod" and "ser" share the poster layout and
        /// the destination page. The property has no setter, but its entries can still be changed.
        /// </summary>
        public Dictionary<string, SearchGroupDefinition> GroupCodenamesDictionary { get; } = new Dictionary<string, SearchGroupDefinition>
        {
            ["prg"] = new SearchGroupDefinition
            {
                Codename = "prg", Translation = "searchPrograms", ContainerSelectorKey = "CarouselSearchPhotoMedium",
                ContainerLayoutKind = "carousel-photo-medium", DestinationPage = "SearchConcreteGroupPrograms"
            },
            ["vod"] = new SearchGroupDefinition
            {
                Codename = "vod", Translation = "searchVods", ContainerSelectorKey = "CarouselSearchPosterMedium",
                ContainerLayoutKind = "carousel-poster-medium", DestinationPage = "SearchConcreteGroupVods"
            },
            ["ser"] = new SearchGroupDefinition
            {
                Codename = "ser", Translation = "searchSeries", ContainerSelectorKey = "CarouselSearchPosterMedium",
                ContainerLayoutKind = "carousel-poster-medium", DestinationPage = "SearchConcreteGroupVods"
            },
        };

        /// <summary>
        /// For example, "news" becomes "#news", and null becomes "#" because concatenation treats
        /// null as empty.
        /// </summary>
        public string GetFormattedTag(string originalTag) => "#" + originalTag;
    }
}
