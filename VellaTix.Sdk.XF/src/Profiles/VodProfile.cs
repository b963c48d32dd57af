/*
 * Registers mapping actions for video-on-demand data. A tile is turned into a VodDataModel by
 * reusing the map registered for the base VodTile type. That model is then turned into a detailed
 * asset model, a list tile model or a recommendation tile model. Purchase options are narrowed to
 * the current device platform and to products whose country codename lowercases to "pl", and the
 * lowest price is derived from them. Configure must run before any of these maps are used. The
 * extra-image visibility service is resolved lazily from the application container and kept once
 * found.
 */
namespace VellaTix.Sdk.XF.Profiles
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Autofac;
  using VellaTix.Sdk.Abstractions.Data;
  using VellaTix.Sdk.Abstractions.DataModels;
  using VellaTix.Sdk.Abstractions.Mapper;
  using VellaTix.Sdk.Abstractions.Models;
  using VellaTix.Sdk.Abstractions.Services;
  using VellaTix.Sdk.Portable.Data;
  using VellaTix.Sdk.Portable.Infrastructure;
  using VellaTix.Sdk.Portable.Utils;
  using VellaTix.Sdk.XF.Models;
  using VellaTix.Sdk.XF.Services;
  using VellaTix.Sdk.XF.Tiles.Models;
  using VellaTix.Contracts.Messages;
  using Dordenor.IpRestriction.Contract;
  using Dordenor.Belberel.Tiles.Contracts;
  using Dordenor.Belberel.Tiles.Denormalization;
  using Dordenor.Belberel.User.Contracts;
  using Dordenor.Belberel.Vod.Tiles.Contracts;
  using Dordenor.Modules.Mobile.Profiles;
  using Dordenor.Video.Contracts;
  using Xamarin.Forms;

  /// <summary>
  /// Uses the mapper, strings, metadata, screen and platform members inherited from the base
  /// profile inside the map actions below.
  /// </summary>
  public class VodProfile : TalladexProfileBase, IProfile
  {
    private readonly IDayFormatService dayFormatService;

    /// <summary>
    /// Not readonly because the ExtraTileImageVisibilityService property fills it on first use.
    /// </summary>
    private IExtraTileImageVisibilityService extraTileImageVisibilityService;

    private readonly IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler;

    public VodProfile(
        IMapper mapperService,
        IMapperConfiguration mapperConfiguration,
        IScreenDimensionsManager screenDimensionsManager,
        IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
        IDevicePlatform devicePlatform,
        IStringsService stringsService,
        IMetadataService metadataService,
        IDayFormatService dayFormatService,
        IDeviceConfig deviceConfig,
        IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler)
        : base(mapperService, mapperConfiguration, screenDimensionsManager, configurationContainer, devicePlatform, stringsService, metadataService, deviceConfig)
    {
      this.dayFormatService = dayFormatService;
      this.paymentServiceNameHandler = paymentServiceNameHandler;
    }

    /// <summary>
    /// Registers every VOD map at once, so the list-tile map exists by the time the recommendation
    /// map looks it up.
    /// </summary>
    public void Configure()
    {
      this.ConfigureMapperForVods();
    }

    protected IExtraTileImageVisibilityService ExtraTileImageVisibilityService
    {
      get
      {
        // A null result from ResolveOptional is not cached, so each later access tries to resolve
        // the service again.
        if (this.extraTileImageVisibilityService is null)
        {
          // The temporary scope is disposed when this if block ends.
          using var tmpScope = AppContainer.Container.BeginLifetimeScope();
          this.extraTileImageVisibilityService = tmpScope.ResolveOptional<IExtraTileImageVisibilityService>();
        }

        return this.extraTileImageVisibilityService;
      }
    }

    private void ConfigureMapperForVods()
    {
      // If no VodTile map is registered, the null-conditional call does nothing and dest is left
      // unmapped.
      this.CreateMap<VellaTixVodTile, VodDataModel>((src, dest) =>
      {
        this.mapperConfiguration.GetMapAction<VodTile, VodDataModel>()?.Invoke(src, dest);
      });

      this.CreateMap<VodDataModel, TalladexAssetModel>((src, dest) =>
      {
        this.SetFreeAccessType(src.PurchaseOptions, dest);

        // Only the first purchase option whose platform codename matches the running device is
        // used.
        var purchaseListItem = src.PurchaseOptions?.FirstOrDefault(x => x.PlatformCodename == this.devicePlatform.PlatformCodename);

        if (purchaseListItem != null)
        {
          // The source option's Products list is replaced by the filtered list here, even when no
          // product matches.
          var tmpListTilePrices = purchaseListItem.Products.Where(p => p.CountryCodename.ToLower() == "pl").ToList();
          purchaseListItem.Products = tmpListTilePrices;

          if (tmpListTilePrices.Any())
          {
            // Amounts are scaled by 0.01, so prices of 1999 and 2499 give a minimum of 19.99. A
            // missing amount counts as 0.
            var tmpPrice = tmpListTilePrices.SelectMany(x => x.Prices)?.Select(x => x.Amount.GetValueOrDefault())?.Min() * 0.01m;

            purchaseListItem.MinimumPrice = tmpPrice;
          }
        }

        dest.PremiereDate = src.PremiereDate;
        dest.EndPublishDate = src.EndPublishDate;

        // DateTimeOffset.MinValue marks an emission date that is not set, so no date text is built
        // for it.
        if (src.CatchupInfo != null && src.CatchupInfo.EmissionDate != DateTimeOffset.MinValue)
        {
          var tmpTime = $"{this.stringsService.Format("sdk.emissionDate")} {this.dayFormatService.GetAssetDay(src.CatchupInfo.EmissionDate, src.CatchupInfo.EmissionDate)},"
              + $" {string.Format("{0:HH:mm}", src.CatchupInfo.EmissionDate)}";

          dest.DateDescription = tmpTime;
          // With a channel, the stream counts as playable only once the emission time is at or
          // before server time. Otherwise the source flag is kept.
          dest.HasPlayableStream = src.CatchupInfo?.Channel != null ? src.HasPlayableStream && src.CatchupInfo.EmissionDate <= ServerTime.Now : src.HasPlayableStream;
        }

        dest.IsNuragoEnabled = src.Analytics?.IsNuragoEnabled ?? false;
        // Empty names are skipped, so "France", "" and "Italy" give "France, Italy".
        dest.Countries = src.Countries == null ? string.Empty : string.Join(", ", src.Countries.Where(c => !string.IsNullOrEmpty(c.Name)).Select(x => x.Name));
        // Uses integer division, so 5430 seconds shows as 90 minutes.
        dest.Duration = $"{src.DurationSeconds / 60} {this.stringsService.Format("sdk.minutes")}";
        dest.ImageDescription = src.Images?.Count > 0 ? src.Images.FirstOrDefault()?.Description : string.Empty;
        dest.AssetType = AssetType.Vod;
        dest.Description = src.ShortDescription;
        this.SetFreeAccessType(src.PurchaseOptions, dest);
        this.SetPurchaseOptionsForPlatform(src.PurchaseOptions, dest);

        dest.Genre = this.MapGenre(src.Categories);
        dest.GenreCodenames = this.GetGenreCodenames(src.Categories);
        dest.MainGenre = this.MapGenre(src.Categories, true);
        dest.AgeRatingDescription = this.GetAgeRatingDescription(src.Categories);

        // 5430 seconds gives "01:30:30". The hh specifier shows only the hours part, so whole days
        // are not shown.
        dest.TimeDescription = src.DurationSeconds is not null ? TimeSpan.FromSeconds((double)src.DurationSeconds).ToString(@"hh\:mm\:ss") : string.Empty;

        if (!string.IsNullOrWhiteSpace(src.CatchupInfo?.Channel?.LogoUrl))
        {
          dest.ChannelIcon = src.CatchupInfo.Channel.LogoUrl;
          // The logo is cropped to 40 by 20 units times the device density. At density 2.5 that is
          // 100 by 50.
          dest.CroppedChannelIcon = SizeUtil.GetUrlForServerCrop(Abstractions.Data.ServerCropMethodType.FillMethod, (int)(40 * this.screenDimensionsManager.DeviceDensity), (int)(20 * this.screenDimensionsManager.DeviceDensity), dest.ChannelIcon);
          dest.IsChannelIconVisible = true;
        }

        // A cover image URL that is already set is kept. Only an empty one is filled from the
        // source images.
        if (string.IsNullOrWhiteSpace(dest.CoverImageUrl))
        {
          var tmpCoverImage = GetAssetImage(src.Images);

          if (tmpCoverImage is not null)
          {
            dest.CoverImageHeight = tmpCoverImage.Height;
            dest.CoverImageUrl = tmpCoverImage.Url;
          }
        }

        // The gallery is built only when none exists yet and there is at least one image.
        if (dest.PhotoGalleryImagesModel.PhotoGalleryImages is null)
        {
          var photoGalleryImages = GetPhotoGalleryImages(src.Images);

          if (photoGalleryImages is not null && photoGalleryImages.Any())
          {
            dest.PhotoGalleryImagesModel.PhotoGalleryImages = new ThreadSafeObservableCollection<AssetPhotoGalleryModel>(photoGalleryImages);
          }
        }

        if (dest.AdditionalVideosAssets is null)
        {
          // Additional videos are built only when at least one media file has a role listed in
          // AdditionalVideoTypes.
          if (src.MediaFiles?.Any(x => CalleLinConstants.AdditionalVideoTypes.Contains(x.RoleCodename)) == true)
          {
            dest.AdditionalVideosAssets = new ThreadSafeObservableCollection<AdditionalVideosModel>(GetAdditionalVideos(src.MediaFiles));

            if (dest.AdditionalVideosAssets.Count > 0)
            {
              // The height is the first item's gallery image height plus 50, so 200 gives 250. A
              // missing first item gives 0.
              dest.AdditionalVideosCollectionViewHeight = dest.AdditionalVideosAssets.FirstOrDefault()?.PhotoGalleryImages.Height + 50 ?? 0;
            }
          }
        }

        // These run after the fields above are set, because they read values from dest, including
        // dest.Type.
        this.metadataService.SetTileTitle(dest);
        this.metadataService.SetVodTileTitleDescription(dest, dest.Type);
        SetVodMetadataImage(src, dest);
        dest.PosterImageUrl = this.GetAssetPosterUrl(src.Images);
        dest.TitleLogoUrl = this.GetAssetTitleLogoUrl(src.Images, true);
      });

      this.CreateMap<VodDataModel, TalladexListTileModel>((src, dest) =>
      {
        dest.ImageDescription = src.Images?.Count > 0 ? src.Images.FirstOrDefault()?.Description : string.Empty;
        this.SetFreeAccessType(src.PurchaseOptions, dest);

        dest.Genre = this.MapGenre(src.Categories);
        dest.DateHeader = src.PublishDate.ToString();

        dest.TimeDescription = src.DurationSeconds is not null ? TimeSpan.FromSeconds((double)src.DurationSeconds).ToString(@"hh\:mm\:ss") : string.Empty;

        // Visibility is judged from dest as it stands at this point, before the date and image
        // fields below are set.
        dest.IsExtraTileImageVisible = this.ExtraTileImageVisibilityService?.IsImageVisible(dest) ?? false;

        // There are three cases. A known catchup emission shows its day and time. Otherwise an
        // upcoming premiere shows its day and time. In any other case the gradient is hidden.
        if (src.CatchupInfo is not null && src.CatchupInfo.EmissionDate != DateTimeOffset.MinValue)
        {
          dest.PreChannelDescription = this.dayFormatService.GetAssetDay(src.CatchupInfo.EmissionDate, src.CatchupInfo.EmissionDate, dayFormat: false);
          dest.IsPreChannelDescriptionVisible = !string.IsNullOrWhiteSpace(dest.PreChannelDescription);

          dest.StartTime = string.Format("{0:HH:mm}", src.CatchupInfo.EmissionDate);
          dest.HasPlayableStream = src.CatchupInfo?.Channel != null && src.CatchupInfo.EmissionDate != DateTimeOffset.MinValue ? src.HasPlayableStream && src.CatchupInfo.EmissionDate <= ServerTime.Now : src.HasPlayableStream;
        }
        else if (src.PremiereDate != null && src.PremiereDate >= DateTimeOffset.Now)
        {
          dest.PreChannelDescription = this.dayFormatService.GetAssetDay(src.PremiereDate.Value, src.PremiereDate.Value, dayFormat: false);
          dest.IsPreChannelDescriptionVisible = !string.IsNullOrWhiteSpace(dest.PreChannelDescription);

          dest.StartTime = string.Format("{0:HH:mm}", src.PremiereDate.Value);
          dest.HasPlayableStream = src.PremiereDate is not null && src.PremiereDate != DateTimeOffset.MinValue ? src.HasPlayableStream && src.PremiereDate <= ServerTime.Now : src.HasPlayableStream;
        }
        else
        {
          dest.IsGradientVisible = false;
        }

        // Cover images are chosen for the tile's current width, so TileWidth must already be set
        // on dest.
        this.SetCoverTileImages(src.Images, dest, dest.TileWidth);
        this.metadataService.SetTileTitle(dest);
        this.metadataService.SetVodTileTitleDescription(dest, dest.Type);
        dest.TitleLogoUrl = GetAssetTitleLogoUrl(src.Images, false);
      });

      this.CreateMap<VodDataModel, RecommendationTileModel>((src, dest) =>
      {
        dest.AssetType = AssetType.Vod;
        // The shared list-tile map fills the common fields first. The lines after it then override
        // or add to them.
        this.mapperConfiguration.GetMapAction<VodDataModel, TalladexListTileModel>()?.Invoke(src, dest);
        dest.OriginalPosterUrl = this.metadataService.GetMainImage(src.Images, "poster")?.Url;
        dest.DateHeader = src.PublishDate.ToString();
        dest.PremiereDate = src.PremiereDate;
        // This is computed again after PremiereDate and DateHeader are set, so the service sees
        // those values.
        dest.IsExtraTileImageVisible = this.ExtraTileImageVisibilityService?.IsImageVisible(dest) ?? false;
      });
    }

    /// <summary>
    /// Replaces dest.PurchaseOptions with a one-item list only when the platform matches and at
    /// least one "pl" product exists. Otherwise dest keeps its previous options.
    /// </summary>
    private void SetPurchaseOptionsForPlatform(List<TilePurchaseOptionDataModel> purchaseOptions, TalladexAssetModel dest)
    {
      var purchaseListItem = purchaseOptions?.FirstOrDefault(x => x.PlatformCodename == this.devicePlatform.PlatformCodename);

      if (purchaseListItem != null)
      {
        var tmpListTilePrices = purchaseListItem.Products.Where(p => p.CountryCodename.ToLower() == "pl").ToList();

        if (tmpListTilePrices.Any())
        {
          // Unlike the asset map above, the Products list is replaced here only when the filter
          // keeps at least one product.
          purchaseListItem.Products = tmpListTilePrices;

          var tmpPrice = tmpListTilePrices.SelectMany(x => x.Prices)?.Select(x => x.Amount.GetValueOrDefault())?.Min() * 0.01m;

          purchaseListItem.MinimumPrice = tmpPrice;

          dest.PurchaseOptions = new List<TilePurchaseOptionDataModel>
          {
            purchaseListItem,
          };
        }
      }
    }
  }
}
