/*
 * Builds a banner through the base data service, then fills in a collection's id, codename, type
 * and title when the tile is a collection. When the banner's text is enabled, it also sets the
 * genre from the collection's categories and recomputes gradient visibility.
 */
using VellaTix.Contracts.Messages;
using Dordenor.Video.Banners.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerCollectionDataService : BannerDataService
    {
        public BannerCollectionDataService(IMetadataService metadataService,
            IStringsService stringsService
            ) : base(metadataService, stringsService)
        {
        }

        public override IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult,
            BaseTileDataModel baseTileDataModel,
            string layoutKind)
        {
            var result = base.CreateBanner(bannerResult, baseTileDataModel, layoutKind);

            // A missing tile, or one that is not a collection, leaves the base banner untouched.
            if (!(baseTileDataModel is BaseCollectionDataModel collectionDataModel))
            {
                return result;
            }

            result.Content.Id = collectionDataModel.Id;
            result.Content.Codename = collectionDataModel.Codename;
            result.Content.Type = collectionDataModel.Type;
            result.Content.Title = collectionDataModel.Title;

            if (!bannerResult.DisableText)
            {
                result.Genre = metadataService.MapGenre(collectionDataModel.Categories);

                // This runs after Genre is assigned, so the gradient calculation receives the
                // banner with its genre already set.
                result.IsGradientVisible = CalculateGradientVisibility(result);
            }

            return result;
        }
    }
}
