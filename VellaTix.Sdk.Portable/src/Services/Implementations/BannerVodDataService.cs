/*
 * Builds banner tiles for video-on-demand items on top of the base banner creation. CreateBanner
 * lets the base class build the banner first. Then, only when the tile data is a VodDataModel, it
 * copies the item's identity and attaches a title-logo URL sized for the screen density through
 * GetIconImageUrl. Unless the banner result disables text, it also fills the text fields and the
 * gradient flag. Any other data model gets the base banner back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Contracts.Messages;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerVodDataService : BannerDataService
    {
        private readonly IScreenDimensionsManager screenDimensionsManager;

        public BannerVodDataService(IMetadataService metadataService, IStringsService stringsService, IScreenDimensionsManager screenDimensionsManager) : base(metadataService, stringsService)
        {
            this.screenDimensionsManager = screenDimensionsManager;
        }

        public override IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult, BaseTileDataModel baseTileDataModel, string layoutKind)
        {
            var banner = base.CreateBanner(bannerResult, baseTileDataModel, layoutKind);

            if (!(baseTileDataModel is VodDataModel vodDataModel))
            {
                return banner;
            }

            banner.Content.Id = vodDataModel.Id;
            banner.Content.Codename = vodDataModel.Codename;
            banner.Content.Type = vodDataModel.Type;

            // Null when there are no images or none has the title-logo role; the logo is set even
            // when text is disabled.
            banner.TitleLogoImageUrl = GetIconImageUrl(vodDataModel.Images)?.Url;

            if (!bannerResult.DisableText)
            {
                banner.AgeRating = vodDataModel.AgeRating;
                banner.Content.Title = vodDataModel.Title;
                banner.Genre = metadataService.MapGenre(vodDataModel.Categories);
                // 3725 seconds formats as 01:02:05; hh is only the hours part of the TimeSpan, so
                // 90000 seconds shows as 01:00:00, and a missing duration gives an empty string.
                banner.TimeDescription = vodDataModel.DurationSeconds.HasValue ? TimeSpan.FromSeconds(vodDataModel.DurationSeconds.Value).ToString(@"hh\:mm\:ss") : string.Empty;

                // Text already set by the base banner wins; the short description fills only an
                // empty or whitespace text.
                if (string.IsNullOrWhiteSpace(banner.Text))
                {
                    banner.Text = vodDataModel.TinyDescription;
                }

                banner.IsGradientVisible = CalculateGradientVisibility(banner);
            }

            return banner;
        }

        private ImageDataModel GetIconImageUrl(IEnumerable<ImageDataModel> images)
        {
            // Matches the role case-insensitively and takes the first match; the fixed 192 by 64
            // size below is written into that image object itself.
            var image = images?.FirstOrDefault(i => string.Equals(i.Role, "title-logo", StringComparison.InvariantCultureIgnoreCase));

            if (image != null)
            {
                image.Width = 192;
                image.Height = 64;
                var serverCropMethodType = ServerCropMethodType.Fit;
                // At a density of 2.0 the crop box is 384 by 128 pixels; the cast to int
                // truncates, so 1.33 gives 255 by 85.
                var w = (int)((double?)image.Width * screenDimensionsManager.DeviceDensity);
                var h = (int)((double?)image.Height * screenDimensionsManager.DeviceDensity);
                var urlParams = SizeUtil.GetParamsForServerCrop(serverCropMethodType, w, h);
                // A null or empty URL is left as it is, with no crop parameters.
                image.Url = string.IsNullOrEmpty(image.Url) ? image.Url : image.Url.AddCropParams(urlParams);
            }

            return image;
        }

    }
}
