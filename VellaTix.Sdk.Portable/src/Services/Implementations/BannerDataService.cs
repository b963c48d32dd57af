/*
 * Turns a banner result from the server into the two shapes the app displays: a banner tile model
 * (CreateBanner) and an AssetLiveData carrying BannerLiveData (CreateBannerLiveData). Each
 * constructor fills only some fields. The first supplies the screen and device dependencies that
 * the live-data path reads for the title logo. The second supplies only the strings and metadata
 * services, which is enough for CreateBanner. Both paths apply the same fallbacks: a blank button
 * text becomes the localized "see more" string, and a blank button URL becomes the link URL. Both
 * blank the texts when DisableText is set, and both decide the gradient last, from the fields
 * already filled in.
 */
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Utils;
using System;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{

    public class BannerDataService : IBannerDataService
    {

        /// <summary>
        /// Set by both constructors; it supplies the localized "see more" button text on both
        /// paths.
        /// </summary>
        protected readonly IStringsService stringsService;

        protected readonly IMetadataService metadataService;

        /// <summary>
        /// Set only by the first constructor; DeviceDensity scales the title-logo crop box in
        /// GetIconImageUrl.
        /// </summary>
        private readonly IScreenDimensionsManager screenDimensionsManager;

        /// <summary>
        /// Set only by the first constructor; IsTitleLogoHidden can suppress the title logo even
        /// when a logo URL exists.
        /// </summary>
        private readonly IDeviceConfig deviceConfig;

        /// <summary>
        /// Constructor for the live-data path; it leaves metadataService unset.
        /// </summary>
        public BannerDataService(IStringsService stringsService, IScreenDimensionsManager screenDimensionsManager, IDeviceConfig deviceConfig)
        {
            this.stringsService = stringsService;
            this.screenDimensionsManager = screenDimensionsManager;
            this.deviceConfig = deviceConfig;
        }

        /// <summary>
        /// The tile-model side (the VellaTix IBannerDataService), which the banner data services of the content
        /// kinds (Vod, Prg, Collection, Season) extend; they do not use the live-data side below.
        /// </summary>
        public BannerDataService(IMetadataService metadataService, IStringsService stringsService)
        {
            this.metadataService = metadataService;
            this.stringsService = stringsService;
        }

        /// <summary>
        /// The banner's own fields as a banner tile (a blank button text becomes the localized "see more",
        /// a blank button URL the banner's link); Content names the tile the banner points to, when the
        /// factory found one. DisableText blanks the texts. The kinds' services add their content's data.
        /// </summary>
        public virtual IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult, BaseTileDataModel baseTileDataModel, string layoutKind)
        {
            var banner = new BannerTileModel
            {
                Id = bannerResult.Id.ToString(),
                Codename = bannerResult.Codename,
                Type = "banner",
                MobileLayoutKind = layoutKind,
                ButtonText = !string.IsNullOrWhiteSpace(bannerResult.ButtonText) ? bannerResult.ButtonText : stringsService.Format("sdk.bannerButtonSeeMore"),
                ButtonUrl = !string.IsNullOrWhiteSpace(bannerResult.ButtonUrl) ? bannerResult.ButtonUrl : bannerResult.LinkUrl,
                IsButtonEnabled = bannerResult.ButtonEnabled,
                ImageUrl = bannerResult.ImageUrl,
                OriginalImageUrl = bannerResult.ImageUrl,
                LinkUrl = bannerResult.LinkUrl,
                CmsCodename = bannerResult.CmsCodename,
                CategoryCodename = bannerResult.CategoryCodename,
                PageCodename = bannerResult.PageCodename,
                ProductCodename = bannerResult.ProductCodename,
                Content = new BannerContentModel
                {
                    Id = baseTileDataModel?.Id,
                    Codename = baseTileDataModel?.Codename,
                    Type = baseTileDataModel?.Type,
                    OriginEntityId = baseTileDataModel?.OriginEntityId ?? 0,
                },
            };

            // Texts are blanked to empty strings rather than null, so later whitespace checks
            // treat them as absent.
            if (bannerResult.DisableText)
            {
                banner.Name = string.Empty;
                banner.Text = string.Empty;
                banner.Title = string.Empty;
            }
            else
            {
                banner.Name = bannerResult.Name;
                banner.Text = bannerResult.Text;
                banner.Title = bannerResult.Title;
            }

            // This must come after the texts are assigned, because the check reads Title and Text.
            banner.IsGradientVisible = CalculateGradientVisibility(banner);
            return banner;
        }

        /// <summary>A gradient is needed only when there is an image and some non-blank text (Title, Text or Genre) over it.</summary>
        protected bool CalculateGradientVisibility(IBannerTileModel banner)
        {
            return !string.IsNullOrWhiteSpace(banner.ImageUrl) && (!string.IsNullOrWhiteSpace(banner.Title)
                || !string.IsNullOrWhiteSpace(banner.Text) || !string.IsNullOrWhiteSpace(banner.Genre));
        }

        /// <summary>
        /// Starts from assetLiveData.DeepClone(), or a new AssetLiveData when none is given, and
        /// always replaces its BannerLiveData with one built from bannerResult.
        /// </summary>
        public AssetLiveData CreateBannerLiveData(VellaTixBannerResult bannerResult, AssetLiveData assetLiveData)
        {
            var result = assetLiveData?.DeepClone() ?? new AssetLiveData();
            result.BannerLiveData = new BannerLiveData();

            result.BannerLiveData.Codename = bannerResult.Codename;
            // ContentCodename comes from the asset passed in and is null when there is no asset.
            result.BannerLiveData.ContentCodename = assetLiveData?.Codename;
            result.BannerLiveData.Id = bannerResult.Id;
            result.BannerLiveData.TileId = bannerResult.TileId;
            result.BannerLiveData.ButtonText = !string.IsNullOrWhiteSpace(bannerResult.ButtonText) ? bannerResult.ButtonText : stringsService.Format("sdk.bannerButtonSeeMore");
            result.BannerLiveData.ButtonUrl = !string.IsNullOrWhiteSpace(bannerResult.ButtonUrl) ? bannerResult.ButtonUrl : bannerResult.LinkUrl;
            result.BannerLiveData.CmsCodename = bannerResult.CmsCodename;
            result.BannerLiveData.ImageUrl = bannerResult.ImageUrl;
            result.BannerLiveData.ButtonEnabled = bannerResult.ButtonEnabled;
            result.BannerLiveData.LinkUrl = bannerResult.LinkUrl;
            result.BannerLiveData.CategoryCodename = bannerResult.CategoryCodename;
            result.BannerLiveData.CategoryTypeCodename = bannerResult.CategoryTypeCodename;
            result.BannerLiveData.PageCodename = bannerResult.PageCodename;
            result.BannerLiveData.ProductCodename = bannerResult.ProductCodename;
            result.BannerLiveData.PersonCodename = bannerResult.PersonCodename;
            result.BannerLiveData.StartPublishDate = bannerResult.StartPublishDate;
            result.BannerLiveData.EndPublishDate = bannerResult.EndPublishDate;
            result.BannerLiveData.DisableText = bannerResult.DisableText;

            // The logo URL is empty when there is no asset or the asset has no title logo; it is
            // otherwise cropped to a density-scaled size.
            result.TileTitleLogoUrl = GetIconImageUrl(assetLiveData);
            result.IsTitleLogoVisible = !string.IsNullOrEmpty(result.TileTitleLogoUrl) && !deviceConfig.IsTitleLogoHidden;

            // Besides the banner texts, DisableText also empties the asset-level Genre and Title;
            // ShowHeader is then left at its default.
            if (bannerResult.DisableText)
            {
                result.BannerLiveData.Name = string.Empty;
                result.BannerLiveData.Text = string.Empty;
                result.BannerLiveData.Title = string.Empty;
                result.Genre = string.Empty;
                result.Title = string.Empty;
            }
            else
            {
                // The header is shown only for assets whose Type is exactly "prg".
                result.BannerLiveData.ShowHeader = assetLiveData?.Type == "prg";
                result.BannerLiveData.Name = bannerResult.Name;
                // A blank banner text falls back to the asset's TinyDescription, which is null
                // when there is no asset.
                result.BannerLiveData.Text = string.IsNullOrWhiteSpace(bannerResult.Text) ? assetLiveData?.TinyDescription : bannerResult.Text;
                result.BannerLiveData.Title = bannerResult.Title;
            }

            // With DisableText set, Title, Text and Genre are all empty, so the gradient is off
            // whatever the image is.
            result.IsGradientVisible = CalculateGradientVisibility(result);


            return result;
        }

        private string GetIconImageUrl(AssetLiveData assetLiveData)
        {
            if (assetLiveData == null)
            {
                return string.Empty;
            }

            string assetTitleLogoUrl = assetLiveData.AssetTitleLogoUrl;
            if (string.IsNullOrWhiteSpace(assetTitleLogoUrl))
            {
                return string.Empty;
            }

            // The crop box is 192x64 units times DeviceDensity, truncated by the int cast; for
            // example, a density of 1.33 gives 255x85.
            var cropParamsBuilder = SizeUtil.GetParamsForServerCrop(Abstractions.Data.ServerCropMethodType.Crop, (int)(192 * screenDimensionsManager.DeviceDensity), (int)(64 * screenDimensionsManager.DeviceDensity));

            return SizeUtil.AddCropParams(assetTitleLogoUrl, cropParamsBuilder);
        }

        /// <summary>
        /// The live-data version reads the image and texts from BannerLiveData but Genre from the
        /// asset level.
        /// </summary>
        protected bool CalculateGradientVisibility(AssetLiveData banner)
        {
            return !string.IsNullOrWhiteSpace(banner.BannerLiveData.ImageUrl) && (!string.IsNullOrWhiteSpace(banner.BannerLiveData.Title)
                || !string.IsNullOrWhiteSpace(banner.BannerLiveData.Text) || !string.IsNullOrWhiteSpace(banner.Genre));
        }
    }
}
