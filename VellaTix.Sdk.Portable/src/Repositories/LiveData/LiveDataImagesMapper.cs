/*
 * Fills the image URLs, sizes and title-logo flag of an AssetLiveData from a tile's image list and
 * categories. Each public method is a separate entry point: it picks an image by role, works out a
 * size in device-independent units, and builds a server-crop URL whose pixel size is that size
 * times the device density. Most methods return early when the destination already holds their URL
 * or gallery, so the first mapping is kept on later calls. Aspect ratios and the asset-page tile
 * width are read lazily from app resources, with defaults, and MapCoverTileImages calls
 * MapPosterCover for photo-with-poster tiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    public class LiveDataImagesMapper : ILiveDataImagesMapper
    {
        /// <summary>
        /// Fraction of the tile width given to the poster overlay in MapPosterCover, so a 250-unit
        /// tile gets a 100-unit poster.
        /// </summary>
        private const double PosterWidthRatio = 0.4f;

        private readonly IMetadataService metadataService;
        /// <summary>
        /// Protected so that subclasses overriding the virtual MapCategoryImages can scale by
        /// density and read the device config.
        /// </summary>
        protected readonly IScreenDimensionsManager screenDimensionsManager;
        protected readonly IDeviceConfig deviceConfig;

        /// <summary>
        /// Resources are read on first use, not at construction; when the resources object or the
        /// value is missing, 16:9 is used.
        /// </summary>
        private readonly Lazy<Proportion> landscapeProportion = new Lazy<Proportion>(() => new Proportion
        {
            Numerator = ResourcesProxy.Resources?.GetResourceOrDefault<int?>("LandscapeProportionNumerator") ?? 16,
            Denominator = ResourcesProxy.Resources?.GetResourceOrDefault<int?>("LandscapeProportionDenominator") ?? 9
        });

        private readonly Lazy<Proportion> portraitProportion = new Lazy<Proportion>(() => new Proportion
        {
            Numerator = ResourcesProxy.Resources?.GetResourceOrDefault<int?>("PortraitProportionNumerator") ?? 2,
            Denominator = ResourcesProxy.Resources?.GetResourceOrDefault<int?>("PortraitProportionDenominator") ?? 3
        });

        private readonly Lazy<double> assetPageTileWidth = new Lazy<double>(() => ResourcesProxy.Resources?
            .GetResourceOrDefault<double?>("AssetPageTileWidth") ?? CalleLinConstants.Sizes.MediumPhotoTileWidth);

        /// <summary>
        /// Extra multiplier applied only to the pixel size requested for cover tile crops in
        /// MapCoverTileImages.
        /// </summary>
        private readonly Lazy<double> tileImageDensityFactor = new Lazy<double>(() => ResourcesProxy.Resources.GetResourceOrDefault<double>("TileImageDensityFactor"));

        public LiveDataImagesMapper(IMetadataService metadataService,
            IScreenDimensionsManager screenDimensionsManager,
            IDeviceConfig deviceConfig)
        {
            this.metadataService = metadataService;
            this.screenDimensionsManager = screenDimensionsManager;
            this.deviceConfig = deviceConfig;
        }

        public void MapAssetPhotoImage(ITileImagesDto source, AssetLiveData destination)
        {
            // An existing URL means the photo was already mapped, so it is not replaced;
            // destination itself must be non-null.
            if (source is null || !string.IsNullOrWhiteSpace(destination.AssetImageUrl))
                return;

            // Both roles are passed to the metadata service, which decides which image counts as
            // main.
            var image = metadataService.GetMainImage(source!.Images, "photo-details", "photo");
            if (image is null)
                return;

            var (absoluteUrl, width, height) = CalculateDimensionForAssetPageTile(image);

            destination.AssetImageUrl = absoluteUrl;
            destination.AssetImageWidth = width;
            destination.AssetImageHeight = height;
        }

        public void MapAssetPosterImage(ITileImagesDto source, AssetLiveData destination)
        {
            if (source is null || !string.IsNullOrWhiteSpace(destination.AssetPosterUrl))
                return;

            // Prefers a poster flagged as main and otherwise takes the first poster; roles are
            // matched ignoring case.
            var image = source!.Images.FirstOrDefault(i => i.IsMain && string.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase))
                        ?? source.Images.FirstOrDefault(i => string.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase));
            if (image is null)
                return;

            // Width in device-independent units; the height follows from the portrait proportion,
            // 2:3 unless resources override it.
            var width = XamarinEssentials.DeviceInfoIdiom == DeviceIdiom.Phone ? 108d : 124d;

            var height = SizeUtil.CalculateHeight(width, portraitProportion.Value.Numerator, portraitProportion.Value.Denominator);

            // The crop is requested in physical pixels, truncated to int, so 108 units at density
            // 2.5 asks for 270 pixels, while the stored width and height stay in units.
            destination.AssetPosterUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.InsideOutside, (int)(width * screenDimensionsManager.DeviceDensity),
                (int)(height * screenDimensionsManager.DeviceDensity), image.Url);
            destination.AssetPosterWidth = width;
            destination.AssetPosterHeight = height;
        }

        public void MapPhotoGalleryImages(ITileImagesDto source, AssetLiveData destination)
        {
            // Filling only an empty gallery keeps repeated calls from adding the same images
            // twice; note the role match here is exact and case-sensitive.
            if (source is null || destination.PhotoGalleryLiveData.Any())
                return;

            foreach (var image in source.Images.Where(i => i.Role == "gallery")
                .Select(i => new AssetGalleryImage {Url = i.Url, PhotoDescription = i.Description}))
            {
                destination.PhotoGalleryLiveData.Add(image);
            }
        }

        public void MapCoverTileImages(ITileImagesDto source, AssetLiveData destination)
        {
            var role = "photo";
            var showPosterBackground = false;
            var tileWidth = destination.TileWidth;
            var imageProportion = landscapeProportion.Value;

            // Any other role keeps the landscape photo defaults.
            switch (destination.ImageRole)
            {
                case ImageRoleEnum.PhotoWithPoster:
                    showPosterBackground = true;
                    break;
                case ImageRoleEnum.Poster:
                    role = "poster";
                    imageProportion = portraitProportion.Value;
                    break;
            }

            // Runs before the early return below, so the poster overlay is still mapped when the
            // cover URL was already set.
            if (showPosterBackground)
                MapPosterCover(source, destination);

            // Width and height are written on every call, even when the URL is kept, so a changed
            // TileWidth still resizes the tile.
            var height = SizeUtil.CalculateHeight(tileWidth, imageProportion.Numerator, imageProportion.Denominator);
            destination.CoverTileImageHeight = height;
            destination.CoverTileImageWidth = tileWidth;

            if (!string.IsNullOrWhiteSpace(destination.CoverTileImageUrl))
                return;

            var image = metadataService.GetMainImage(source?.Images, role);
            if (image is null)
                return;

            // Pixel size is units times density times the density factor, so 300 units at density
            // 2 with factor 1.5 requests 900 pixels.
            var qp = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.InsideOutside,
                (int)(tileWidth * screenDimensionsManager.DeviceDensity * tileImageDensityFactor.Value),
                (int)(height * screenDimensionsManager.DeviceDensity * tileImageDensityFactor.Value));

            destination.CoverTileImageUrl = SizeUtil.AddCropParams(image.Url, qp);

            // Only poster tiles record the uncropped URL here; for photo-with-poster tiles
            // MapPosterCover sets it.
            if (destination.ImageRole == ImageRoleEnum.Poster)
                destination.OriginalPosterUrl = image.Url;
        }

        public void MapAssetTitleLogoUrl(ITileImagesDto source, AssetLiveData destination)
        {
            // The config switch hides the logo and skips all logo URLs.
            if (deviceConfig.IsTitleLogoHidden)
            {
                destination.IsTitleLogoVisible = false;
                return;
            }

            // Without a title-logo image the visibility flag is left as it was.
            var titleLogoImage = source?.Images.FirstOrDefault(i => string.Equals(i.Role, "title-logo", StringComparison.InvariantCultureIgnoreCase));
            if (titleLogoImage is null)
                return;

            destination.IsTitleLogoVisible = true;

            // Two crops of the same image are built: 220 by 80 units for the asset page and 96 by
            // 32 for the tile, both with the Inside method.
            destination.AssetTitleLogoUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Inside,
                (int)(220d * screenDimensionsManager.DeviceDensity),
                (int)(80d * screenDimensionsManager.DeviceDensity), titleLogoImage.Url);
            destination.AssetTitleLogoWidth = 220d;
            destination.AssetTitleLogoHeight = 80d;

            destination.TileTitleLogoUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Inside,
                (int)(96d * screenDimensionsManager.DeviceDensity),
                (int)(32d * screenDimensionsManager.DeviceDensity), titleLogoImage.Url);
            destination.TileTitleLogoWidth = 96d;
            destination.TileTitleLogoHeight = 32d;
        }

        public void MapImageDescription(ITileImagesDto source, AssetLiveData destination)
        {
            // Uses the first image of any role, not the main one.
            var firstImage = source?.Images.FirstOrDefault();
            if (firstImage is null)
                return;

            destination.ImageDescription = firstImage.Description;
        }

        /// <summary>
        /// Builds the poster shown over a photo cover: width is TileWidth times 0.4 rounded to
        /// whole units, height follows the portrait proportion, and the crop URL is scaled by
        /// density. It takes the first poster regardless of the main flag and leaves an existing
        /// poster URL in place.
        /// </summary>
        private void MapPosterCover(ITileImagesDto source, AssetLiveData destination)
        {
            var poster = source?.Images?.FirstOrDefault(i => string.Equals(i.Role, "poster", StringComparison.InvariantCultureIgnoreCase));
            if (poster is null || !string.IsNullOrWhiteSpace(destination.CoverTilePosterUrl))
                return;

            const int roundingDecimalDigits = 0;
            var width = (int)Math.Round(destination.TileWidth * PosterWidthRatio, roundingDecimalDigits);
            var height = SizeUtil.CalculateHeight(width, portraitProportion.Value.Numerator, portraitProportion.Value.Denominator);

            var qp = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.InsideOutside, (int)(width * screenDimensionsManager.DeviceDensity),
                (int)(height * screenDimensionsManager.DeviceDensity));

            destination.OriginalPosterUrl = poster.Url;
            destination.CoverTilePosterHeight = height;
            destination.CoverTilePosterWidth = width;
            destination.CoverTilePosterUrl = SizeUtil.AddCropParams(poster.Url, qp);
        }

        public void MapTileImages(ITileImagesDto source, AssetLiveData destination)
        {
            if (source is null)
                return;

            // Stores raw URLs without crop parameters, or null when no image of the listed roles
            // is found.
            destination.NewImagePhotoUrl = metadataService.GetMainImage(source.Images, "photo", "photo-details", "thumbnail")?.Url;
            destination.NewImagePosterUrl = metadataService.GetMainImage(source.Images, "poster", "title-logo")?.Url;
        }

        /// <summary>
        /// Virtual so subclasses can change category mapping. Each image comes from the first
        /// category whose type codename matches the device config, and the crop URL is built from
        /// it even when no category matched and the URL is null.
        /// </summary>
        public virtual void MapCategoryImages(ICategorizedTile source, AssetLiveData destination)
        {
            if (source is null)
                return;

            var tileCategoryImage = source.Categories?.FirstOrDefault(c => c.TypeCodename == deviceConfig.TileCategoryImageTypeCodename)?.ImageUrl;
            var assetCategoryImage = source.Categories?.FirstOrDefault(c => c.TypeCodename == deviceConfig.AssetCategoryImageTypeCodename)?.ImageUrl;

            destination.TileCategoryImage = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Inside, (int)(80d * screenDimensionsManager.DeviceDensity),
                (int)(80d * screenDimensionsManager.DeviceDensity), tileCategoryImage);

            destination.AssetCategoryImage = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Inside, (int)(100d * screenDimensionsManager.DeviceDensity),
                (int)(100d * screenDimensionsManager.DeviceDensity), assetCategoryImage);
        }

        /// <summary>
        /// Width comes from the resource, truncated to int, and the height is always 16:9 floored,
        /// ignoring the landscape resource: 320 gives 180, 250 gives 140.625 and so 140. The
        /// returned size is in units; only the URL is scaled by density.
        /// </summary>
        private (string absoluteUrl, int width, int height) CalculateDimensionForAssetPageTile(TileImage image)
        {
            var density = screenDimensionsManager.DeviceDensity;
            var tileWidth = (int)assetPageTileWidth.Value;
            var tileHeight = (int)Math.Floor(tileWidth / (16d / 9d));
            var absoluteUrl = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.InsideOutside, (int)(tileWidth * density),
                (int)(tileHeight * density), image.Url);

            return (absoluteUrl, tileWidth, tileHeight);
        }
    }
}
