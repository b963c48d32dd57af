using System.Linq;
using AutoMapper;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Attributes;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Utils;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Models;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Portable.Data;
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using Dordenor.Sdk.Portable.Extensions;

namespace VellaTix.Sdk.XF.Mappers
{
    [IgnoreDependencyInjection(typeof(IMapperProfile))]
    public abstract class TalladexProfileBase : BaseProfile, IMapperProfile
    {
        protected const int infinityNumberOfLines = -1;
        private const double posterWidthRatio = 0.4f;

        protected double assetPageTileWidth;

        protected readonly Proportion portraitProportion = new Proportion { Numerator = 13, Denominator = 18 };
        protected readonly Proportion landscapeProportion = new Proportion { Numerator = 16, Denominator = 9 };

        protected readonly IScreenDimensionsManager screenDimensionsManager;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IDevicePlatform devicePlatform;
        protected readonly IStringsService stringsService;

        public TalladexProfileBase(IScreenDimensionsManager screenDimensionsManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform,
            IStringsService stringsService)
        {
            this.screenDimensionsManager = screenDimensionsManager;
            this.configurationContainer = configurationContainer;
            this.devicePlatform = devicePlatform;
            this.stringsService = stringsService;
        }

        public abstract void Configure();

        protected double AssetPageTileWidth
        {
            get
            {
                // Zero means not loaded yet; the value is read from application resources once and
                // cached, but stays zero and is retried on every access if the resource is missing
                // or does not parse.
                if (assetPageTileWidth == 0 && Application.Current.Resources != null)
                {
                    if (Application.Current.Resources.TryGetValue(nameof(AssetPageTileWidth), out var assetPageWidthTileValue))
                    {
                        double.TryParse(assetPageWidthTileValue.ToString(), out assetPageTileWidth);
                    }
                }

                return assetPageTileWidth;
            }
        }

        protected void SetCoverTileImages(IEnumerable<ImageDataModel> images, VellaTix.Sdk.Abstractions.Models.ITileCoverImageData tileCoverImageData, double tileWidth)
        {
            var role = "photo";
            var isWide = false;
            var proportion = landscapeProportion;
            if (tileCoverImageData.ImageRole == ImageRole.Wide)
            {
                isWide = true;
            }
            else if (tileCoverImageData.ImageRole == ImageRole.Poster)
            {
                role = "poster";
                proportion = portraitProportion;
            }

            if (isWide)
            {
                // Wide tiles get an extra poster image on top of the landscape cover; the main
                // cover below still uses the photo role and 16:9 proportion.
                SetPosterCover(images, tileCoverImageData, tileWidth);
            }

            // Width is rounded to whole device-independent pixels before the height is derived, so
            // a tile width of 180.6 yields width 181 and a 16:9 height computed from 181.
            var width = (int) Math.Round(tileWidth);
            var mainImageHeight = SizeUtil.CalculateHeight(width, proportion.Numerator, proportion.Denominator);
            tileCoverImageData.CoverImageHeight = mainImageHeight;

            var mainImage = GetMainImage(images, role);
            if (mainImage == null) return;

            //if the url is already set from the cache no need to set it again
            if (!string.IsNullOrWhiteSpace(tileCoverImageData.CoverImageUrl)) return;

            const ServerCropMethodType serverCropMethodType = ServerCropMethodType.Resize;
            var uriParams = SizeUtil.GetParamsForServerCrop(
                serverCropMethodType,
                //we need to multiply mainImageWidth(tileWidth) and mainImageHeight(calculated tileHeight) cause server cropping need size in physical pixels, but width and height calculated in device-independent pixels
                (int) (width * screenDimensionsManager.DeviceDensity),
                (int) (mainImageHeight * screenDimensionsManager.DeviceDensity));

            tileCoverImageData.OriginalImageUrl = mainImage.Url;
            tileCoverImageData.CoverImageUrl = mainImage.Url + uriParams;

            if (tileCoverImageData.ImageRole == ImageRole.Poster)
            {
                tileCoverImageData.OriginalPosterUrl = mainImage.Url;
            }
        }

        private void SetPosterCover(IEnumerable<ImageDataModel> images, VellaTix.Sdk.Abstractions.Models.ITileCoverImageData tileCoverImageData, double tileWidth)
        {
            var coverImageDataModel = images?.FirstOrDefault(i => String.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase));

            // An already set CoverPosterUrl is kept, so the poster size fields are only written
            // together with a new URL.
            if (coverImageDataModel == null || tileCoverImageData == null || !string.IsNullOrWhiteSpace(tileCoverImageData.CoverPosterUrl)) return;

            // The poster is 0.4 of the tile width: a 300 wide tile gives a 120 wide poster with
            // 13:18 height.
            var width = (int) Math.Round(tileWidth * posterWidthRatio);
            var height = SizeUtil.CalculateHeight(width, portraitProportion.Numerator, portraitProportion.Denominator);

            const ServerCropMethodType serverCropMethodType = ServerCropMethodType.Resize;
            var uriParams = SizeUtil.GetParamsForServerCrop(
                serverCropMethodType,
                //we need to multiply mainImageWidth(tileWidth) and mainImageHeight(calculated tileHeight) cause server cropping need size in physical pixels, but width and height calculated in device-independent pixels
                (int) (width * screenDimensionsManager.DeviceDensity),
                (int) (height * screenDimensionsManager.DeviceDensity));

            tileCoverImageData.OriginalPosterUrl = coverImageDataModel.Url;
            tileCoverImageData.CoverPosterHeight = height;
            tileCoverImageData.CoverPosterWidth = width;
            tileCoverImageData.CoverPosterUrl = coverImageDataModel.Url + uriParams;
        }

        protected string GetAssetPosterUrl(IEnumerable<ImageDataModel> images)
        {
            var posterImage = GetMainImage(images, "poster");
            if (posterImage == null) return string.Empty;

            //because we have different images for different devices(OTT TV-3 line columns, tablet - 2 line columns, mobile - 1 line column) we need to pre-resize them before we apply the width constraint
            var width = Device.Idiom == TargetIdiom.Tablet ? 108d : 124d;
            var height = Device.Idiom == TargetIdiom.Tablet ? 144d : 170d;

            var uriParams = SizeUtil.GetParamsForServerCrop(
                ServerCropMethodType.Resize,
                //we need to multiply mainImageWidth(tileWidth) and mainImageHeight(calculated tileHeight) cause server cropping need size in physical pixels, but width and height calculated in device-independent pixels
                (int) (width * screenDimensionsManager.DeviceDensity),
                (int) (height * screenDimensionsManager.DeviceDensity));

            return posterImage.Url + uriParams;
        }

        protected ImageDataModel GetMainImage(IEnumerable<ImageDataModel> images, string role)
        {
            // Lookup order is main image of the role, then any image of the role, then the first
            // image of any role; a fallback pick is marked IsMain, which mutates the source model
            // and changes later lookups on the same list.
            var image = images?.FirstOrDefault(i => i.IsMain && String.Equals(i.Role, role, StringComparison.InvariantCultureIgnoreCase));
            if (image == null)
            {
                image = images?.FirstOrDefault(i => String.Equals(i.Role, role, StringComparison.InvariantCultureIgnoreCase));
                if (image == null)
                {
                    image = images?.FirstOrDefault();
                }

                if (image != null)
                {
                    image.IsMain = true;
                }
            }
            return image;
        }

        protected string JoinDescriptionAndCategory(string description, List<string> categories)
        {
            // Blank description or blank categories are dropped so no leading, trailing or doubled
            // separators appear; categories must not be null.
            return string.Join(", ",
                new List<string>
                    {
                        description,
                        string.Join(", ", categories.Where(s => !String.IsNullOrWhiteSpace(s)))
                    }
                    .Where(s => !String.IsNullOrWhiteSpace(s)));
        }

        protected List<AssetImage> GetAssetImages(IEnumerable<ImageDataModel> images, ResolutionContext context)
        {
            if (images == null)
            {
                return null;
            }

            // Must run before the filter below, because GetMainImage may set IsMain and so exclude
            // that image from the other photos.
            var mainPhotoImage = GetMainImage(images, "photo");

            // One extra photo is taken only when no main photo exists, so the result holds at most
            // one image in practice.
            int photoImagesCountWithoutMainImage = mainPhotoImage != null ? 0 : 1;

            var assetImages = new List<AssetImage>();

            //set the Main image first
            if (mainPhotoImage != null)
            {
                assetImages.Add(context.Mapper.Map<AssetImage>(mainPhotoImage));
            }

            var otherAssetImages = images.Where(i => !i.IsMain && String.Equals(i.Role, "photo", StringComparison.InvariantCultureIgnoreCase))
                                         .Take(photoImagesCountWithoutMainImage)
                                         .ProjectTo<AssetImage>()
                                         .ToList();

            assetImages.AddRange(otherAssetImages);

            if (assetImages.Any())
            {
                CalculateProportionsAndDIUForImages(assetImages);

                // The collection height is never below 112 even when every image is shorter.
                var maxHeight = Math.Max(112d, assetImages.Max(i => i.Height));

                //we need this trick cause there is an implicit behaviour in IOS and Android - when we have 2 images inside Stack layout,
                //platforms scale the size of the first image. Also collection view binding is not working properly,
                //and no updates are coming in to the view, when we are changing them. For ex. we can't move the image
                assetImages = assetImages.OrderBy(i => i.Height != maxHeight)
                                         .Select(i =>
                                         {
                                             i.HeightOfCollection = maxHeight;
                                             return i;
                                         })
                                         .ToList();
            }

            return assetImages;
        }

        protected void CalculateProportionsAndDIUForImages(List<AssetImage> assetImagesList)
        {
            if (assetImagesList == null)
            {
                return;
            }

            foreach (var image in assetImagesList)
            {
                CalculateDimensionForAssetPageTile(image);
            }
        }

        protected void CalculateDimensionForAssetPageTile(AssetImage image)
        {
            //fixed width
            image.Width = AssetPageTileWidth;
            //calculate height
            image.Height = SizeUtil.CalculateHeight(image.Width, 16, 9);

            const ServerCropMethodType serverCropMethodType = ServerCropMethodType.Resize;
            var uriParams = SizeUtil.GetParamsForServerCrop(
                serverCropMethodType,
                //we need to multiply mainImageWidth(tileWidth) and mainImageHeight(calculated tileHeight) cause server cropping need size in physical pixels, but width and height calculated in device-independent pixels
                (int) (image.Width * screenDimensionsManager.DeviceDensity),
                (int) (image.Height * screenDimensionsManager.DeviceDensity));

            // Appends crop parameters to the existing URL, so mapping the same AssetImage twice
            // would append them twice.
            image.Url = image.Url + uriParams;
        }

        protected string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false)
        {
            if (categories == null) return string.Empty;
            return string.Join(", ",
                categories.Where(c => c.TypeCodename == "genre" || (!mapOnlyMain && c.TypeCodename == "subcategory"))
                          .Select(c => c.Name));
        }

        protected void SetFreeAccessType(List<TilePurchaseOption> purchaseOptions, Belberel.Sdk.Abstractions.Models.ITileFreeAccessMode tileAvailability)
        {
            //CanGuestPlay read only config
            if (!configurationContainer.Configuration.CanGuestPlay) return;

            //we need to determine the actual free access type. Things we need to watch for:
            //1. free access type is set to free
            //2. product count is 0
            var option = purchaseOptions?.FirstOrDefault(v => v.PlatformCodename == devicePlatform.PlatformCodename);
            // With no option for the current platform, IsFreeAccess is left unchanged rather than
            // reset to false.
            if (option != null)
            {
                //now let's find the correct values for the selected plan
                var productsCount = option?.Products?.Count ?? 0;
                // Free access needs both the free type and no products; a free option that still
                // lists products is not free.
                tileAvailability.IsFreeAccess = (option.FreeAccessType == FreeAccessType.Free && productsCount == 0);
            }
        }
    }
}
