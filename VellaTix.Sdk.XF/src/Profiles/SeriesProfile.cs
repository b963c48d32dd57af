/*
 * Registers the maps that turn series data into the tile and asset view models, plus a plain map
 * from season tiles to season data. Configure has to run before any of these mappings are used.
 * Each map body sets extra fields on the target, formatting text through the strings service and
 * titles through the metadata service. The series and recommendation tile maps fetch the list tile
 * action when they run, so all three tile kinds go through the same code. Several steps read
 * values already on the target, so the result depends on what the target holds when the action
 * runs.
 */
using System.Linq;
using Dordenor.Modules.Mobile.Profiles;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Contracts.Messages;

namespace VellaTix.Sdk.XF.Profiles
{
  using System;

  using VellaTix.Sdk.Abstractions.Mapper;
  using VellaTix.Sdk.Abstractions.Models;
  using VellaTix.Sdk.Abstractions.Services;
  using VellaTix.Sdk.Portable.Data;

  /// <summary>
  /// All dependencies go to the base constructor. The lambdas below read mapperConfiguration,
  /// stringsService, metadataService and screenDimensionsManager when a mapping runs, not when
  /// Configure registers it.
  /// </summary>
  public class SeriesProfile : TalladexProfileBase, IProfile
  {
    public SeriesProfile(
      IMapper mapperService, 
      IMapperConfiguration mapperConfiguration , 
      IScreenDimensionsManager screenDimensionsManager, 
      IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, 
      IDevicePlatform devicePlatform,
      IStringsService stringsService,
      IMetadataService metadataService,
      IDeviceConfig deviceConfig)
      : base(mapperService, mapperConfiguration, screenDimensionsManager, configurationContainer, devicePlatform,
          stringsService, metadataService, deviceConfig)
    {
    }
    
    /// <summary>
    /// Only registers maps; nothing is mapped here. The series and recommendation lambdas look up
    /// the list tile action when they run, so the list tile map can be registered after them.
    /// </summary>
    public void Configure()
    {
      // No custom action is given, so only the mapper's default handling applies to season tiles.
      CreateMap<SeasonTile, SeasonDataModel>();

      CreateMap<SeriesDataModel, SeriesTileModel>(
        (src, dest) =>
          {
          // Series list tiles reuse the TalladexListTileModel action, so a change to that map also
          // changes series tiles; if no such action is registered, the call is skipped and the
          // tile stays unfilled.
          mapperConfiguration.GetCustomMapAction<SeriesDataModel, TalladexListTileModel>()
                      ?.Invoke(src, dest);});

      CreateMap<SeriesDataModel, TalladexListTileModel>((src, dest) =>
                                                     {
                                                       SetFreeAccessType(src.PurchaseOptions, dest);
                                                       dest.AssetType = AssetType.Series;
                                                       // For example, when Images is null, null > 0 is
                                                       // false and the description is an empty string; a
                                                       // first image with no Description gives null.
                                                       dest.ImageDescription =
                                                         src.Images?.Count > 0
                                                           ? src.Images.FirstOrDefault()
                                                               ?.Description
                                                           : string.Empty;
                                                       dest.Genre = MapGenre(src.Categories);
                                                       dest.IsChannelIconVisible = false;

                                                       // ChannelName is read from dest, not src. Any
                                                       // non-null value, even an empty one, gets the
                                                       // prefix: "News" becomes the "sdk.on" text, a space,
                                                       // then "News".
                                                       if (dest.ChannelName != null)
                                                       {
                                                         dest.OnChannelName = stringsService.Format("sdk.on") + " " + dest.ChannelName;
                                                       }
                                                       // Both title helpers run after AssetType and Genre
                                                       // are set, so they see those values on dest.
                                                       metadataService.SetTileTitle(dest);
                                                       metadataService.SetSeriesTileTitleDescription(dest);
                                                       // Uses the width already on dest, so TileWidth must
                                                       // be set before this map runs.
                                                       SetCoverTileImages(src.Images, dest, dest.TileWidth);
                                                     });
      
      CreateMap<SeriesDataModel, RecommendationTileModel>((src, dest) =>
      {
        // Recommendation tiles take the same TalladexListTileModel action, so they match list tiles
        // field for field.
        mapperConfiguration.GetCustomMapAction<SeriesDataModel, TalladexListTileModel>()?.Invoke(src, dest);
      });

      CreateMap<SeriesDataModel, TalladexAssetModel>((src, dest) =>
                                                       {
                                                         SetFreeAccessType(src.PurchaseOptions, dest);
                                                         dest.AssetType = AssetType.Series;
                                                         // For example, countries named A and B give "A, B".
                                                         // Null Countries joins an empty array and gives "".
                                                         dest.Countries = string.Join(", ", src.Countries?.Select(x => x.Name) ?? Array.Empty<string>());
                                                         dest.ImageDescription = src.Images?.Count > 0 ? src.Images.FirstOrDefault()?.Description : string.Empty; 
                                                         dest.TitleWithNextPrefix = $"{stringsService.Format("sdk.next")} {src.Title}";
                                                         dest.Description = src.ShortDescription;
                                                         dest.Genre = MapGenre(src.Categories);
                                                         dest.GenreCodenames = GetGenreCodenames(src.Categories);
                                                         // Uses the same categories as Genre, with the flag
                                                         // set to true.
                                                         dest.MainGenre = MapGenre(src.Categories, true);
                                                         dest.AgeRatingDescription = GetAgeRatingDescription(src.Categories);
                                                         // Must come after the Genre step. AssetTime is not
                                                         // set in this action, so it is whatever dest already
                                                         // held: "45 min" and "Drama" give "45 min · Drama".
                                                         dest.TimeGenreDescription = $"{dest.AssetTime} · {dest.Genre}";
                                                         // A cover URL already on dest is kept. The fallback
                                                         // sets the height only when GetAssetImage finds an
                                                         // image; otherwise both fields stay as they were.
                                                         if (string.IsNullOrWhiteSpace(dest.CoverImageUrl))
                                                         {
                                                           var originalImage = GetAssetImage(src.Images);
                                                           if (originalImage != null)
                                                           {
                                                             dest.CoverImageHeight = originalImage.Height;
                                                             dest.CoverImageUrl = originalImage.Url;
                                                           }
                                                         }
                                                         // The gallery is rebuilt only when no collection
                                                         // exists yet. When it is built, a target with no
                                                         // PhotoGalleryImagesModel gets a new one first.
                                                         if (dest.PhotoGalleryImagesModel?.PhotoGalleryImages == null)
                                                         {
                                                           // An empty or null result leaves the gallery
                                                           // untouched, so a later mapping can still fill it.
                                                           var photoGalleryImages = GetPhotoGalleryImages(src.Images);

                                                           if (photoGalleryImages != null && photoGalleryImages.Any())
                                                           {
                                                             dest.PhotoGalleryImagesModel ??= new AssetPhotoGalleryModel();
                                                             dest.PhotoGalleryImagesModel.PhotoGalleryImages =
                                                               new ThreadSafeObservableCollection<AssetPhotoGalleryModel>(photoGalleryImages);
                                                           }
                                                         }

                                                         // The 40 by 20 crop is scaled by device density and
                                                         // truncated by the int cast. For example, density
                                                         // 2.625 gives 105 by 52.
                                                         dest.CroppedChannelIcon =
                                                           SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Normal, (int)(40 * screenDimensionsManager.DeviceDensity), (int)(20 * screenDimensionsManager.DeviceDensity), dest.ChannelIcon);

                                                         // These run after the channel icon and description
                                                         // fields are filled, so they see the final values of
                                                         // this action.
                                                         metadataService.SetTileTitle(dest);
                                                         metadataService.SetSeriesTileTitleDescription(dest);
                                                         // The metadata image, poster and title logo are all
                                                         // taken from the same image list as the cover.
                                                         SetSeriesMetadataImage(src, dest);
                                                         dest.PosterImageUrl = GetAssetPosterUrl(src.Images);
                                                         dest.TitleLogoUrl = GetAssetTitleLogoUrl(src.Images, false);
                                                       });
    }
  }
}
