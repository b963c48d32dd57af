/*
 * Settings for recommendation tiles: a tile count cap, an image height cap, an asset page name, a
 * default image role, and a ratio string per role. Photo is 0, so an unset role is Photo.
 */
using System.Collections.Generic;

namespace VellaTix.Contracts.Configurations
{
    public class SmartHubRecommendationConfig
    {
        public int MaxTileCount { get; set; }
        public int MaxRecommendationtileImageHight { get; set; }
        public string AssetPageName { get; set; }
        public RecommentationTileImageRole DefaultRecommentationTileImageRole { get; set; }
        public Dictionary<RecommentationTileImageRole, string> ImageRatioDictionary { get; set; }

        public enum RecommentationTileImageRole
        {
            Photo,
            Poster
        }
    }
}
