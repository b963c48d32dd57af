/*
 * Builds a banner through the base data service and marks it as season content, taking its id from
 * the banner's TileId. If the tile is a season, text is enabled and the base banner left the text
 * blank, the season's tiny description fills it.
 */
using VellaTix.Contracts.Messages;
using Dordenor.Video.Banners.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerSeasonDataService : BannerDataService
    {
        public BannerSeasonDataService(IMetadataService metadataService,
            IStringsService stringsService
            ) : base(metadataService, stringsService)
        {
        }

        public override IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult,
            BaseTileDataModel baseTileDataModel,
            string layoutKind)
        {
            var result = base.CreateBanner(bannerResult, baseTileDataModel, layoutKind);

            // These two assignments apply whatever the tile's type, even when no matching tile was
            // found.
            result.Content.Id = bannerResult.TileId;
            result.Content.Type = "ssn";

            if (baseTileDataModel is SeasonDataModel seasonDataModel && !bannerResult.DisableText && string.IsNullOrWhiteSpace(result.Text))
            {
                result.Text = seasonDataModel.TinyDescription;
            }

            return result;
        }
    }
}
