/*
 * Chooses how asset-page recommendation carousels are shown. Each method pairs a tile template
 * selector with a container height read from the application's resources under a key. EPG assets
 * always get photo tiles and series assets always get poster tiles. VOD assets get photo or poster
 * tiles depending on whether the current asset is in the VOD collection.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class TemplateSelectorProvider : ITemplateSelectorProvider
    {
        /// <summary>
        /// Reads Application.Current.Resources, so the application and its resources must exist
        /// before this is called.
        /// </summary>
        public TemplateSelectorData GetTemplateSelectorDataForEpgAsset()
        {
            return new TemplateSelectorData
            {
                TemplateSelector = new CarouselPhotoRecommendedTemplateSelector(),
                ContainerHeight = Application.Current.Resources.GetResourceOrDefault<double>("TileHeightAssetPhotoMedium")
            };
        }

        public TemplateSelectorData GetTemplateSelectorDataForSeriesAsset()
        {
            return new TemplateSelectorData
            {
                TemplateSelector = new CarouselPosterRecommendedTemplateSelector(),
                ContainerHeight = Application.Current.Resources.GetResourceOrDefault<double>("TileHeightAssetPosterMedium")
            };
        }

        /// <summary>
        /// The model and its CurrentAsset must be non-null, or the IsInVodsCollection check throws
        /// a NullReferenceException.
        /// </summary>
        public TemplateSelectorData GetTemplateSelectorDataForVodAsset(AssetPageModel model)
        {
            // A VOD asset outside the VOD collection uses the same photo layout as an EPG asset.
            if (!model.CurrentAsset.IsInVodsCollection)
            {
                return new TemplateSelectorData
                {
                    TemplateSelector = new CarouselPhotoRecommendedTemplateSelector(),
                    ContainerHeight = Application.Current.Resources.GetResourceOrDefault<double>("TileHeightAssetPhotoMedium")
                };
            }
            // A VOD asset inside the VOD collection uses the same poster layout as a series asset.
            return new TemplateSelectorData
            {
                TemplateSelector = new CarouselPosterRecommendedTemplateSelector(),
                ContainerHeight = Application.Current.Resources.GetResourceOrDefault<double>("TileHeightAssetPosterMedium")
            };
        }
    }

    /// <summary>
    /// Carries the selector with the container height, which is read from the tile-height resource
    /// matching that selector.
    /// </summary>
    public class TemplateSelectorData
    {
        public DataTemplateSelector TemplateSelector { get; set; }
        public double ContainerHeight { get; set; }
    }
}
