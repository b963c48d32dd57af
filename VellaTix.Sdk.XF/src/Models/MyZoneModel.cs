/*
 * Holds the sections of the "my zone" page. Each list is paired with a HasAny flag.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The "my zone" page: banners, continue watching, favourite VODs, recordings and
    /// recommendations, each with a flag telling whether it has anything to show.
    /// </summary>
    public class MyZoneModel : BaseModel
    {
        /// <summary>
        /// Only the banners model starts non-null. Every collection stays null until it is
        /// assigned.
        /// </summary>
        public BannersRootTileModel BannersModel { get; set; } = new BannersRootTileModel();

        public ThreadSafeObservableCollection<TalladexBaseTileModel> ContinueContents { get; set; }

        /// <summary>
        /// None of the HasAny flags is derived from its collection. Whoever fills a list must also
        /// set the matching flag, or the section's visibility will not follow its contents.
        /// </summary>
        public bool HasAnyContinueContents { get; set; }

        public ThreadSafeObservableCollection<TalladexListTileModel> FavoriteVods { get; set; }

        public bool HasAnyFavoriteVods { get; set; }

        public ThreadSafeObservableCollection<IBaseTileModel> LocalRecordings { get; set; }

        public bool HasAnyLocalRecordings { get; set; }

        public ThreadSafeObservableCollection<IBaseTileModel> NetworkRecordings { get; set; }

        public bool HasAnyNetworkRecordings { get; set; }

        public ThreadSafeObservableCollection<IBaseTileModel> RecommendedCatchups { get; set; }

        public bool HasAnyRecommendedCatchups { get; set; }

        public ThreadSafeObservableCollection<IBaseTileModel> RecommendedForToday { get; set; }

        public bool HasAnyRecommendedForToday { get; set; }

        /// <summary>
        /// Paired with ShowNoDataInfo, which is likewise set explicitly rather than computed from
        /// the lists above.
        /// </summary>
        public string NoContentSubheaderText { get; set; }

        public bool ShowNoDataInfo { get; set; }
    }
}
