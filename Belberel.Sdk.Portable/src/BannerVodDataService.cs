/*
 * Builds banner tile models for VOD content. It starts from the standard model made by the base
 * class. When the tile data is a VodDataModel, it then copies the age rating, id and codename,
 * plus a genre that the metadata service maps from the item's categories.
 */
namespace Belberel.Sdk.Portable.Services.Implementations
{
    using VellaTix.Contracts.Messages;
    using Dordenor.Sdk.Abstractions.DataModels;

    using VellaTix.Sdk.Abstractions.DataModels;
    using VellaTix.Sdk.Abstractions.Models;
    using VellaTix.Sdk.Abstractions.Services;
    using VellaTix.Sdk.Portable.Models;

    public class BannerVodDataService : BannerDataService
    {
        private readonly IMetadataService assetMetadataService;

        public BannerVodDataService(IStringsService stringsService, IMetadataService assetMetadataService)
            : base(stringsService)
        {
            this.assetMetadataService = assetMetadataService;
        }

        public override IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult, BaseTileDataModel baseTileDataModel, string layoutKind)
        {
            var result = this.CreateStandardBannerModel(bannerResult, layoutKind);
            // Null or non-VOD tile data yields the standard model unchanged, so a banner with no
            // matching tile is still built, just without content details.
            var dataModel = baseTileDataModel as VodDataModel;
            if (dataModel == null)
            {
                return result;
            }

            result.AgeRating = dataModel.AgeRating;
            result.ContentId = dataModel.Id;
            result.ContentCodename = dataModel.Codename;
            result.Genre = this.assetMetadataService.MapGenre(dataModel.Categories, false);
            return result;
        }
    }
}
