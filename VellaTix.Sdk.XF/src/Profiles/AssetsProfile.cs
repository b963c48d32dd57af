/*
 * Registers mapping actions that turn program and channel data models into tile and asset view
 * models for list tiles, detail screens, recommendations, recordings and search. Configure
 * registers each group through CreateMap. The recommendation and recording actions look up the
 * program-to-list-tile action through mapperConfiguration each time they map, run it, and then add
 * their own fields. The two main program actions build display strings from start and stop times,
 * localized strings, configuration flags and images. They then call the metadata service and
 * finally the virtual time-description hooks, so an override sees every other field already set.
 */
using System;
using System.Linq;
using Dordenor.Modules.Mobile.Profiles;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Profiles
{
    public class AssetsProfile : TalladexProfileBase, IProfile
    {
        /// <summary>
        /// Supplies the day and weekday labels for date headers. It is the only dependency kept
        /// here rather than passed to the base profile.
        /// </summary>
        protected readonly IDayFormatService dayFormatService;

        public AssetsProfile(
            IMapper mapperService,
            IMapperConfiguration mapperConfiguration,
            IScreenDimensionsManager screenDimensionsManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform,
            IStringsService stringsService,
            IMetadataService metadataService,
            IDayFormatService dayFormatService,
            IDeviceConfig deviceConfig) : base(mapperService, mapperConfiguration, screenDimensionsManager, configurationContainer, devicePlatform, stringsService, metadataService, deviceConfig)
        {
            this.dayFormatService = dayFormatService;
        }

        /// <summary>
        /// Registration order does not matter for the recommendation and recording maps, because
        /// they fetch the list-tile action when a mapping runs, not when it is registered.
        /// </summary>
        public void Configure()
        {
            ConfigureBaseMapper();
            ConfigureMapperForRecommendations();
            ConfigureMapperForRecordings();
            ConfigureMapperForSearch();
        }

        private void ConfigureBaseMapper()
        {
            CreateMap<ProgramDataModel, TalladexListTileModel>((src, dest) =>
            {
                SetFreeAccessType(src.PurchaseOptions, dest);

                dest.TimeRange = $"{src.Start:HH:mm} – {src.Stop:HH:mm}";

                // This is a fraction of the airing that has elapsed, not a count of seconds. For
                // example, with a start of 10:00, a stop of 11:00 and now at 10:15, it is 15 / 60
                // = 0.25. It is negative before the start and above 1 after the stop. Equal start
                // and stop divide by zero minutes, which for double gives NaN or infinity.
                dest.ProgressSeconds = (ServerTime.Now - src.Start).TotalMinutes / (src.Stop - src.Start).TotalMinutes;

                // A null image list makes Count null, and the comparison is then false, so the
                // result falls back to an empty string.
                dest.ImageDescription = src.Images?.Count > 0 ? src.Images?.FirstOrDefault()?.Description : string.Empty;

                dest.AssetType = EpgUtil.GetAssetType(src.Start, src.Stop);

                dest.StartTime = $"{src.Start:HH:mm}";

                dest.Genre = MapGenre(src.Categories);

                // Passed programs get a different set of formatting arguments than live or future
                // ones. PreChannelDescription reads dest.Start and dest.Stop, which this action
                // never sets, so it depends on values already present on the target.
                if (dest.AssetType == AssetType.Passed)
                {
                    dest.DateHeader = dayFormatService.GetAssetDay(src.Start, src.Stop, 5, false, true, false);
                    dest.PreChannelDescription = dayFormatService.GetAssetDay(dest.Start, dest.Stop, 5, false, true, false);
                }
                else
                {
                    dest.DateHeader = dayFormatService.GetAssetDay(src.Start, src.Stop, includeTime: true);
                    dest.PreChannelDescription = dayFormatService.GetAssetDay(dest.Start, dest.Stop, includeTime: true);
                }

                dest.IsPreChannelDescriptionVisible = !string.IsNullOrWhiteSpace(dest.PreChannelDescription);

                // The icon shows only when the configuration enables it and one-channel mode is
                // off.
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible && !configurationContainer.Configuration.IsOneChannelModeEnabled;

                // Without a channel name the "on" prefix is not written at all, so OnChannelName
                // keeps its previous value.
                if(dest.ChannelName != null)
                {
                    dest.OnChannelName = $"{stringsService.Format("sdk.on")} {dest.ChannelName}";
                }
                
                // The title and EPG description are set after the genre, channel and date fields,
                // so the metadata service can read them.
                metadataService.SetTileTitle(dest);
                metadataService.SetEpgTileTitleDescription(dest, dest.Type);

                SetCoverTileImages(src.Images, dest, dest.TileWidth);

                SetTimeDescriptionForListTileAssetModel(dest);
            });

            CreateMap<ProgramDataModel, TalladexAssetModel>((src, dest) =>
            {
                SetFreeAccessType(src.PurchaseOptions, dest);

                dest.AssetType = EpgUtil.GetAssetType(src.Start, src.Stop);

                // The channel name is dropped only for a live program on devices configured to
                // hide it. Both variants start with a space.
                dest.DateDescription = !deviceConfig.ShowChannelNameForLive && dest.AssetType == AssetType.Live ?
                        $" {src.Start:HH:mm} – {src.Stop:HH:mm}" : $" {src.Start:HH:mm} – {src.Stop:HH:mm} {stringsService.Format("sdk.on")} {src.ChannelName}";

                if (dest.AssetType == AssetType.Live)
                {
                    // A live program shows the localized "now" followed by a comma instead of a
                    // weekday.
                    dest.DateHeader = $"{stringsService.Format("sdk.now")},";
                }
                else
                {
                    dest.DateHeader = dayFormatService.GenerateNameOfWeekDay(src.Start, 5, false, true, true, null);
                }

                dest.ProgressSeconds = (ServerTime.Now - src.Start).TotalMinutes / (src.Stop - src.Start).TotalMinutes;

                dest.IsNuragoEnabled = src.Analytics?.IsNuragoEnabled ?? false;

                dest.Countries = src.Countries != null ? string.Join(", ", src.Countries.Select(x => x.Name)) : string.Empty;
                // Math.Round rounds half to even by default. For example, 5430 seconds is 90.5
                // minutes, which shows as 90.
                dest.Duration = $"{Math.Round((src.DurationSeconds / 60d))} {stringsService.Format("sdk.minutes")}";
                dest.ImageDescription = src.Images?.Count > 0 ? src.Images?.FirstOrDefault()?.Description : string.Empty;

                dest.AssetTime = $"{src.Start:HH:mm} – {src.Stop:HH:mm}";
                dest.TitleWithNextPrefix = $"{stringsService.Format("sdk.next")} {src.Title}";
                dest.IsChannelIconVisible = !string.IsNullOrWhiteSpace(src.ChannelIcon);
                dest.IsNoTimeshiftIconConfigurationVisible = deviceConfig.IsNoTimeShiftIconVisible;
                dest.Description = src.ShortDescription;
                dest.Genre = MapGenre(src.Categories);
                dest.GenreCodenames = GetGenreCodenames(src.Categories);
                dest.MainGenre = MapGenre(src.Categories, true);
                dest.AgeRatingDescription = GetAgeRatingDescription(src.Categories);
                dest.TimeGenreDescription = $"{dest.AssetTime} · {dest.Genre}";

                // An existing cover URL is kept. The cover is only filled from the data images
                // when the URL is empty.
                if (string.IsNullOrWhiteSpace(dest.CoverImageUrl))
                {
                    var coverAssetImage = GetAssetImage(src.Images);

                    if (coverAssetImage != null)
                    {
                        dest.CoverImageHeight = coverAssetImage.Height;
                        dest.CoverImageWidth = coverAssetImage.Width;
                        dest.CoverImageUrl = coverAssetImage.Url;
                    }
                }

                // The gallery is built only once. If no gallery images are found, the collection
                // stays null, so a later mapping tries again.
                if (dest.PhotoGalleryImagesModel.PhotoGalleryImages is null)
                {
                    var photoGalleryImages = GetPhotoGalleryImages(src.Images);

                    if (photoGalleryImages != null && photoGalleryImages.Any())
                    {
                        dest.PhotoGalleryImagesModel.PhotoGalleryImages = new ThreadSafeObservableCollection<AssetPhotoGalleryModel>(photoGalleryImages);
                    }
                }

                if (dest.AdditionalVideosAssets is null)
                {
                    // Additional videos are built only when at least one media file has a role
                    // listed in AdditionalVideoTypes.
                    if (src.MediaFiles?.Any(x => CalleLinConstants.AdditionalVideoTypes.Contains(x.RoleCodename)) == true)
                    {
                        dest.AdditionalVideosAssets = new ThreadSafeObservableCollection<AdditionalVideosModel>(GetAdditionalVideos(src.MediaFiles));

                        if (dest.AdditionalVideosAssets.Count > 0)
                        {
                            // The row height is the first video's image height plus 50. It becomes
                            // 0 when the first item is null.
                            dest.AdditionalVideosCollectionViewHeight = dest.AdditionalVideosAssets.FirstOrDefault()?.PhotoGalleryImages.Height + 50 ?? 0;
                        }
                    }
                }

                // The icon is requested at 40 by 20 units scaled by device density, and the int
                // casts truncate. At density 2.625 this gives 105 by 52.
                dest.CroppedChannelIcon = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Resize,
                    (int)(40 * screenDimensionsManager.DeviceDensity),
                    (int)(20 * screenDimensionsManager.DeviceDensity),
                    dest.ChannelIcon);

                metadataService.SetTileTitle(dest);
                metadataService.SetEpgTileTitleDescription(dest, dest.Type);

                // This runs after the cover and gallery are set. It leaves an existing metadata
                // image untouched.
                SetEpgMetadataImage(src, dest);

                SetTimeDescriptionForAssetModel(dest);
            });

            // This copies only these seven properties from one additional-video model to another.
            // Every other property on the target is left unchanged.
            CreateMap<AdditionalVideosModel, AdditionalVideosModel>((src, dest) =>
            {
                dest.IsPlayButtonVisible = src.IsPlayButtonVisible;
                dest.IsPlayVisible = src.IsPlayVisible;
                dest.MediaFile = src.MediaFile;
                dest.PhotoGalleryImages = src.PhotoGalleryImages;
                dest.IsWatched = src.IsWatched;
                dest.Title = src.Title;
                dest.PlayButtonType = src.PlayButtonType;
            });
        }

        /// <summary>
        /// The default clears the time description. Subclasses can override it to fill the field,
        /// and it is called last in the asset map.
        /// </summary>
        protected virtual void SetTimeDescriptionForAssetModel(TalladexAssetModel model)
        {
            model.TimeDescription = string.Empty;
        }

        /// <summary>
        /// This is the list-tile counterpart of the asset hook, also called last in its map. It
        /// defaults to an empty string.
        /// </summary>
        protected virtual void SetTimeDescriptionForListTileAssetModel(TalladexListTileModel model)
        {
            model.TimeDescription = string.Empty;
        }

        private void ConfigureMapperForRecommendations()
        {
            CreateMap<ProgramDataModel, RecommendationTileModel>((src, dest) =>
            {
                // This reuses the whole list-tile mapping for the recommendation tile. If no such
                // action is registered, the null-conditional call skips it and only
                // RecommendationType is set.
                mapperConfiguration.GetCustomMapAction<ProgramDataModel, TalladexListTileModel>()?.Invoke(src, dest);

                // Pay-per-view programs are tagged PpvVod. All other programs are tagged
                // GeneralVod.
                dest.RecommendationType = src.IsPpv ? RecommendationType.PpvVod : RecommendationType.GeneralVod;
            });
        }

        private void ConfigureMapperForRecordings()
        {
            CreateMap<ProgramDataModel, RecordingTileModel>((src, dest) =>
            {
                mapperConfiguration.GetCustomMapAction<ProgramDataModel, TalladexListTileModel>()?.Invoke(src, dest);
            });
        }

        private void ConfigureMapperForSearch()
        {
            CreateMap<ChannelDataModel, SearchChannelTileModel>((src, dest) =>
            {
                // This crops whatever icon URL is already on the target to 80 by 45 units scaled
                // by density. For example, at density 2 that is 160 by 90.
                dest.ChannelIcon = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Resize,
                    (int)(80 * screenDimensionsManager.DeviceDensity),
                    (int)(45 * screenDimensionsManager.DeviceDensity),
                    dest.ChannelIcon);

                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible && !configurationContainer.Configuration.IsOneChannelModeEnabled;
            });
        }
    }
}
