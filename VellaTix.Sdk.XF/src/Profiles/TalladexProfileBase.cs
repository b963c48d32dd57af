/*
 * Base for mapping profiles that turn image, media, category and purchase data into view-ready
 * values. Most image helpers pick an image by role, size it from a tile width or fixed size and an
 * aspect proportion, scale by device density, and append server-crop parameters to the image URL.
 * Portrait and landscape proportions are read once from application resources and cached per
 * instance, so later resource changes are not seen. Category helpers filter by type codename and
 * join names with ", ". Several helpers write their results into objects passed in rather than
 * returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Profiles
{
    public partial class TalladexProfileBase : BaseProfile
    {
        protected readonly IScreenDimensionsManager screenDimensionsManager;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IDevicePlatform devicePlatform;
        protected readonly IDeviceConfig deviceConfig;
        protected readonly IStringsService stringsService;
        protected readonly IMetadataService metadataService;
        /// <summary>
        /// Null until the matching property is first read; after that the cached instance is
        /// returned.
        /// </summary>
        private Proportion portraitProportion;
        private Proportion landscapeProportion;

        protected double assetPageTileWidth;

        /// <summary>
        /// Share of the tile width given to the poster in a Poster cover: a 300 wide tile gives a
        /// 120 wide poster.
        /// </summary>
        private const double posterWidthRatio = 0.4f;
        /// <summary>
        /// Fixed gallery thumbnail width. With the 4:3 ratio used below, its height is floor(133 /
        /// (4/3)) = floor(99.75) = 99.
        /// </summary>
        private const int imageWidth = 133;

        public TalladexProfileBase(
            IMapper mapperService,
            IMapperConfiguration mapperConfiguration,
            IScreenDimensionsManager screenDimensionsManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform,
            IStringsService stringsService,
            IMetadataService metadataService,
            IDeviceConfig deviceConfig) : base(mapperService, mapperConfiguration)
        {
            this.screenDimensionsManager = screenDimensionsManager;
            this.configurationContainer = configurationContainer;
            this.deviceConfig = deviceConfig;
            this.devicePlatform = devicePlatform;
            this.stringsService = stringsService;
            this.metadataService = metadataService;
        }

        protected Proportion LandscapeProportion
        {
            get
            {
                if (landscapeProportion == null)
                {
                    // Falls back to 16:9 unless both resource keys exist. If only the numerator
                    // key is present, the default stays. Convert.ToInt32 throws on a value that is
                    // not numeric.
                    landscapeProportion = new Proportion { Numerator = 16, Denominator = 9 };

                    if (Application.Current.Resources != null
                        && Application.Current.Resources.TryGetValue("LandscapeProportionNumerator", out object numeratorValue)
                        && Application.Current.Resources.TryGetValue("LandscapeProportionDenominator", out object denominatorValue))
                    {
                        landscapeProportion.Numerator = Convert.ToInt32(numeratorValue);
                        landscapeProportion.Denominator = Convert.ToInt32(denominatorValue);
                    }
                }

                return landscapeProportion;
            }
        }

        protected Proportion PortraitProportion
        {
            get
            {
                if (portraitProportion == null)
                {
                    // Falls back to 2:3 unless both portrait keys are found in the application
                    // resources.
                    portraitProportion = new Proportion { Numerator = 2, Denominator = 3 };

                    if (Application.Current.Resources != null
                        && Application.Current.Resources.TryGetValue("PortraitProportionNumerator", out object numeratorValue)
                        && Application.Current.Resources.TryGetValue("PortraitProportionDenominator", out object denominatorValue))
                    {
                        portraitProportion.Numerator = Convert.ToInt32(numeratorValue);
                        portraitProportion.Denominator = Convert.ToInt32(denominatorValue);
                    }
                }

                return portraitProportion;
            }
        }

        protected void SetCoverTileImages(IEnumerable<ImageDataModel> images,
            ITileCoverImageData tileCoverImageData,
            double tileWidth)
        {
            var imageRole = "photo";

            bool isPoster = false;

            var currentProportion = LandscapeProportion;

            // Poster covers get an extra poster crop but still use the landscape "photo" image for
            // the main cover. AssetListPreview switches both the role and the proportion to
            // portrait.
            if (tileCoverImageData.ImageRole == Dordenor.Modules.Mobile.Data.ImageRole.Poster)
            {
                isPoster = true;
            }
            else if (tileCoverImageData.ImageRole == Dordenor.Modules.Mobile.Data.ImageRole.AssetListPreview)
            {
                imageRole = "poster";
                currentProportion = PortraitProportion;
            }

            if (isPoster)
            {
                SetPosterCover(images, tileCoverImageData, tileWidth);
            }

            // The cover height is set before the early returns, so it is filled even when no image
            // is found or a URL already exists.
            var width = (int)Math.Round(tileWidth);
            var height = SizeUtil.CalculateHeight(width, currentProportion.Numerator, currentProportion.Denominator);

            tileCoverImageData.CoverImageHeight = height;

            var mainImage = metadataService.GetMainImage(images, new[] { imageRole });

            if (mainImage == null)
            {
                return;
            }

            // An existing cover URL is never overwritten, so calling this again on the same tile
            // keeps the first result.
            if (!string.IsNullOrWhiteSpace(tileCoverImageData.CoverImageUrl))
            {
                return;
            }

            var tileDensityFactor = Application.Current.Resources.TryGetResource<double>("TileImageDensityFactor");

            // The pixel size includes both density and the resource density factor. For example,
            // 320 wide at density 2 and factor 1.5 requests 960 pixels.
            var serverCropParams = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Crop,
                 (int)(width * screenDimensionsManager.DeviceDensity * tileDensityFactor),
                 (int)(height * screenDimensionsManager.DeviceDensity * tileDensityFactor));

            tileCoverImageData.CoverImageUrl = mainImage.Url + serverCropParams;

            if (tileCoverImageData.ImageRole == Dordenor.Modules.Mobile.Data.ImageRole.AssetListPreview)
            {
                // Only preview covers keep the uncropped poster URL alongside the cropped one.
                tileCoverImageData.OriginalPosterUrl = mainImage.Url;
            }
        }

        private void SetPosterCover(IEnumerable<ImageDataModel> images,
            ITileCoverImageData tileCoverImageData,
            double tileWidth)
        {
            // Takes the first "poster" image, matched ignoring case, whether or not it is marked
            // main.
            var image = images?.FirstOrDefault(i => string.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase));

            // An already set CoverPosterUrl leaves all poster fields untouched.
            if (image == null || tileCoverImageData == null || !string.IsNullOrWhiteSpace(tileCoverImageData.CoverPosterUrl))
            {
                return;
            }

            var width = (int)Math.Round(tileWidth * posterWidthRatio);
            var height = SizeUtil.CalculateHeight(width, PortraitProportion.Numerator, PortraitProportion.Denominator);

            // Unlike the main cover, the poster crop ignores the tile density factor.
            var serverCropParams = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Crop,
                                                (int)(width * screenDimensionsManager.DeviceDensity),
                                                (int)(height * screenDimensionsManager.DeviceDensity));

            tileCoverImageData.OriginalPosterUrl = image.Url;
            tileCoverImageData.CoverPosterHeight = height;
            tileCoverImageData.CoverPosterWidth = width;
            tileCoverImageData.CoverPosterUrl = image.Url + serverCropParams;
        }

        protected string GetAssetPosterUrl(IEnumerable<ImageDataModel> images)
        {
            // A main poster is preferred; otherwise any poster is used. Both lookups ignore case.
            var image = images?.FirstOrDefault(i => i.IsMain && string.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase))
                ?? images?.FirstOrDefault(i => string.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase));

            if (image == null)
            {
                // Null images or no poster both give an empty string, not null.
                return string.Empty;
            }

            // Phones use a 108 wide poster; every other idiom uses 124.
            double width = Device.Idiom == TargetIdiom.Phone ? 108 : 124;
            var height = SizeUtil.CalculateHeight(width, PortraitProportion.Numerator, PortraitProportion.Denominator);
            var serverCropParams = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Crop,
               (int)(width * screenDimensionsManager.DeviceDensity),
               (int)(height * screenDimensionsManager.DeviceDensity));

            return image.Url + serverCropParams;
        }

        protected string GetAssetTitleLogoUrl(IEnumerable<ImageDataModel> images, bool isInAssetPage)
        {
            var image = images?.FirstOrDefault(i => string.Equals(i.Role, "title-logo", StringComparison.InvariantCultureIgnoreCase));

            if (image == null)
            {
                return string.Empty;
            }

            // Size depends only on placement: 220×80 on the asset page, 96×32 elsewhere.
            if (isInAssetPage)
            {
                image.Width = 220;
                image.Height = 80;
            }
            else
            {
                image.Width = 96;
                image.Height = 32;
            }

            // Uses the enum's default value as the crop method rather than naming Crop explicitly.
            var serverCropParams = SizeUtil.GetParamsForServerCrop(default(ServerCropMethodType),
                                                    (int)(image.Width * screenDimensionsManager.DeviceDensity),
                                                    (int)(image.Height * screenDimensionsManager.DeviceDensity));

            // Width, Height and Url are written onto the caller's ImageDataModel, so anything
            // sharing that object sees the cropped values after return.
            image.Url = image.Url + serverCropParams;

            return image.Url;
        }

        /// <summary>
        /// Blank category names and a blank description are dropped before joining. For example,
        /// "Drama film" with ["Drama", "", "Crime"] gives "Drama film, Drama, Crime", and a null
        /// description with no categories gives "". The categories list must not be null.
        /// </summary>
        protected string JoinDescriptionAndCategory(string description, List<string> categories)
        {
            var list = new List<string>() { description, string.Join(", ", categories.Where(s => !string.IsNullOrWhiteSpace(s))) };

            return string.Join(", ", list.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        protected AssetImage GetAssetImage(IEnumerable<ImageDataModel> images)
        {
            // Null or empty input gives null rather than an empty AssetImage.
            if (images == null || !images.Any())
            {
                return null;
            }

            AssetImage assetImage = null;

            // Looks for the main image among the "photo-details" and "photo" roles; if none is
            // found, the result stays null.
            var mainImage = metadataService.GetMainImage(images, new[] { "photo-details", "photo" });

            if (mainImage != null)
            {
                assetImage = mapperService.Map<ImageDataModel, AssetImage>(mainImage, false);
                CalculateDimensionForAssetPageTile(assetImage);
            }

            return assetImage;
        }

        /// <summary>
        /// mediaFiles must not be null. A model is built for every file, but only files whose role
        /// is listed in AdditionalVideoTypes are returned.
        /// </summary>
        protected List<AdditionalVideosModel> GetAdditionalVideos(List<MediaFileDataModel> mediaFiles)
        {
            var additionalVideosModels = new List<AdditionalVideosModel>();

            foreach (var mediaFile in mediaFiles)
            {
                var additionalVideosModel = new AdditionalVideosModel
                {
                    PhotoGalleryImages = new AssetPhotoGalleryModel
                    {
                        ListImageUrl = mediaFile.Image?.Url,
                        CarouselImageUrl = mediaFile.Image?.Url,
                        PhotoDescription = mediaFile.Title ?? mediaFile.Image?.Title
                    },

                    MediaFile = mediaFile,

                    Title = mediaFile.Title ?? mediaFile.Image?.Title,
                };

                additionalVideosModel.PhotoGalleryImages.Width = imageWidth;
                additionalVideosModel.PhotoGalleryImages.Height = (int)Math.Floor(imageWidth / (4d / 3));

                string serverCropParams = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Crop,
                    (int)(additionalVideosModel.PhotoGalleryImages.Width * screenDimensionsManager.DeviceDensity),
                    (int)(additionalVideosModel.PhotoGalleryImages.Height * screenDimensionsManager.DeviceDensity));
                // Only the list URL is cropped; the carousel keeps the full image URL.
                additionalVideosModel.PhotoGalleryImages.ListImageUrl += serverCropParams;
                // Paid extras ("additional-paid") hide the play button, although IsPlayVisible is
                // still set to true below.
                additionalVideosModel.IsPlayButtonVisible = mediaFile.RoleCodename != "additional-paid";

                additionalVideosModel.PlayButtonType = PlayButtonType.PlayOnImage;
                additionalVideosModel.IsPlayVisible = true;
                if (CalleLinConstants.AdditionalVideoTypes.Contains(mediaFile.RoleCodename))
                {
                    additionalVideosModels.Add(additionalVideosModel);
                }
            }

            return additionalVideosModels;
        }

        /// <summary>
        /// Null input returns null, unlike the empty results of the other helpers. The "gallery"
        /// role match here is exact and case-sensitive.
        /// </summary>
        protected List<AssetPhotoGalleryModel> GetPhotoGalleryImages(IEnumerable<ImageDataModel> images)
        {
            if (images == null)
            {
                return null;
            }

            List<AssetPhotoGalleryModel> galleryImages = new List<AssetPhotoGalleryModel>();

            var gallery = images.Where(i => i.Role == "gallery").Select(j => new AssetPhotoGalleryModel
            {
                ListImageUrl = j.Url,
                CarouselImageUrl = j.Url,
                PhotoDescription = j.Description
            });

            // The lazy Select is copied into a list first, so the size and URL changes in the loop
            // apply to the returned objects. Enumerating the query again would create fresh,
            // unmodified ones.
            galleryImages.AddRange(gallery);

            if (galleryImages.Count > 0)
            {
                foreach (var m in galleryImages)
                {
                    m.Width = imageWidth;
                    m.Height = (int)Math.Floor(m.Width / (4d / 3));

                    string serverCropParams = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Crop,
                                (int)(m.Width * screenDimensionsManager.DeviceDensity),
                                (int)(m.Height * screenDimensionsManager.DeviceDensity));

                    m.ListImageUrl += serverCropParams;
                }
            }

            return galleryImages;
        }

        /// <summary>
        /// Height follows 16:9 and rounds down: width 350 gives floor(196.875) = 196. The crop is
        /// appended to the passed image's Url in place.
        /// </summary>
        protected void CalculateDimensionForAssetPageTile(AssetImage image)
        {
            image.Width = AssetPageTileWidth;
            image.Height = (int)Math.Floor(image.Width / (16d / 9));

            var serverCropParams = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Crop,
                   (int)(image.Width * screenDimensionsManager.DeviceDensity),
                   (int)(image.Height * screenDimensionsManager.DeviceDensity));

            image.Url += serverCropParams;
        }

        protected string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false)
        {
            if (categories == null)
            {
                return string.Empty;
            }

            // Genre categories are always included. Subcategories are included only when
            // mapOnlyMain is false. Names are joined in input order.
            var result = categories.Where(c => CalleLinConstants.CategoriesCodenames.Genre.Any(x => x == c.TypeCodename)
            || (!mapOnlyMain && CalleLinConstants.CategoriesCodenames.Subcategory.Any(x => x == c.TypeCodename))).Select(c => c.Name);

            return string.Join(", ", result);
        }

        protected IEnumerable<string> GetGenreCodenames(IEnumerable<CategoryDataModel> categories)
        {
            if (categories == null)
            {
                return Enumerable.Empty<string>();
            }

            // Returns codenames rather than display names. The query is lazy, so categories are
            // filtered only when the result is enumerated.
            return categories.Where(c => CalleLinConstants.CategoriesCodenames.Genre.Any(x => x == c.TypeCodename))
                .Select(c => c.Codename);
        }

        protected string GetAgeRatingDescription(IEnumerable<CategoryDataModel> categories)
        {
            if (categories == null)
            {
                return string.Empty;
            }

            // Matches a single age-rating type codename and joins the names of all matches.
            var result = categories.Where(c => c.TypeCodename == CalleLinConstants.CategoriesCodenames.AgeRatingDescription)
                                    .Select(c => c.Name);
            return string.Join(", ", result);
        }

        protected void SetFreeAccessType(List<TilePurchaseOptionDataModel> purchaseOptions, ITileFreeAccessMode tileAvailability)
        {
            // Uses only the purchase option for the current platform. If there is none, or the
            // list is null, IsFreeAccess is left unchanged.
            var platformPurchaseOption = purchaseOptions?.FirstOrDefault(v => v.PlatformCodename == devicePlatform.PlatformCodename);
            if (platformPurchaseOption != null)
            {
                // Free only when free watching is enabled and no products are attached; a null
                // product list counts as zero. FreeWatchEnabled with one product gives false.
                tileAvailability.IsFreeAccess = (platformPurchaseOption?.FreeAccessType == Dordenor.Video.Contracts.Messages.FreeAccessType.FreeWatchEnabled
                    && (platformPurchaseOption?.Products?.Count ?? 0) == 0);
            }
        }
    }
}
