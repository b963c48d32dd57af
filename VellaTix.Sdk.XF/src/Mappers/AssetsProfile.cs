/*
 * Registers AutoMapper maps that turn program and channel data into tile and asset view models for
 * lists, recommendations, recordings and search. Configure sets up the two base program maps
 * first, then two derived tile maps that reuse the list-tile rules through IncludeBase, then the
 * search channel map. Member rules compute simple formatted values from the source. AfterMap
 * callbacks then fill fields that need the injected services, screen density, configuration or
 * values already written to the destination.
 */
using System;
using System.Linq;
using AutoMapper;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Utils;
using VellaTix.Sdk.Portable.Data;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Mappers
{
    /// <summary>
    /// AssetsProfile
    /// </summary>
    public class AssetsProfile : TalladexProfileBase
    {
        /// <summary>
        /// Builds the day headers and pre-channel descriptions from a start and stop time.
        /// </summary>
        private readonly IDayFormatService dayFormatService;
        /// <summary>
        /// Sets tile titles and EPG title descriptions on the mapped destination objects.
        /// </summary>
        private readonly IMetadataService metadataService;

        /// <summary>
        /// Assets profile
        /// </summary>
        public AssetsProfile(IScreenDimensionsManager screenDimensionsManager, IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform, IStringsService stringsService, IDayFormatService dayFormatService, IMetadataService metadataService)
            : base(screenDimensionsManager, configurationContainer, devicePlatform, stringsService)
        {
            this.dayFormatService = dayFormatService;
            this.metadataService = metadataService;
        }

        /// <summary>Configures this instance.</summary>
        public override void Configure()
        {
            // The recommendation and recording maps name the list-tile map from
            // ConfigureBaseMapper as their base, so its member rules also apply to them.
            ConfigureBaseMapper();
            ConfigureMapperForRecommendations();
            ConfigureMapperForRecordings();
            ConfigureMapperForSearch();
        }

        private void ConfigureBaseMapper()
        {
            // TimeRange for a program from 20:00 to 21:30 is "20:00 – 21:30". Progress is the
            // elapsed fraction: at 20:45 it is 45 / 90 = 0.5. Before the start it is negative,
            // after the stop it is above 1, and equal start and stop divide by zero in double
            // arithmetic.
            CreateMap<ProgramDataModel, TalladexListTileModel>()
                .ForMember(d => d.TimeRange,
                    opt => opt.MapFrom(s => $"{s.Start:HH:mm} – {s.Stop:HH:mm}"))
                .ForMember(d => d.Progress, opt => opt.MapFrom(s => ((DateTimeOffset.Now - s.Start).TotalMinutes) /
                                                                     (s.Stop - s.Start).TotalMinutes))
                .ForMember(d => d.ImageDescription,
                    opt => opt.MapFrom(s => s.Images != null && s.Images.FirstOrDefault() != null ? s.Images.FirstOrDefault().Description : string.Empty))
                .ForMember(d => d.DateHeader, opt => { opt.MapFrom(s => dayFormatService.GetAssetDay(s.Start, s.Stop, 5, isPlural: true, isUpperCase: true)); })
                .ForMember(d => d.AssetType, opt => opt.MapFrom(s => EpgUtil.GetAssetStatus(s.Start, s.Stop)))
                .ForMember(d => d.StartTime, opt => opt.MapFrom(s => $"{s.Start:HH:mm}"))
                .AfterMap((src, dest) =>
                {
                    // AfterMap runs after the member rules, so the destination values read below
                    // are already filled in.
                    dest.Genre = MapGenre(src.Categories);
                    SetFreeAccessType(src.PurchaseOptions, dest);

                    // Uses the destination's Start and Stop, which must already be mapped. A blank
                    // result hides the description through the visibility flag.
                    dest.PreChannelDescription = dayFormatService.GetAssetDay(dest.Start, dest.Stop, 5, false);
                    dest.IsPreChannelDescriptionVisible = !string.IsNullOrWhiteSpace(dest.PreChannelDescription);

                    dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible;

                    if (dest.ChannelName != null)
                    {
                        // Only set when a channel name exists; the result is the localized
                        // "sdk.on" text, a space and the channel name.
                        dest.OnChannelName = stringsService.Format("sdk.on") + " " + dest.ChannelName;
                    }

                    this.metadataService.SetTileTitle(dest);
                    this.metadataService.SetEpgTileTitleDescription(dest);

                    // -1 is kept on other platforms, while iOS limits the title and subtitle to 2
                    // lines.
                    dest.TitleSubtitleMaxLines = -1;

                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        dest.TitleSubtitleMaxLines = 2;
                    }

                    // Cover images are sized from the TileWidth already on the destination.
                    this.SetCoverTileImages(src.Images, dest, dest.TileWidth);
                });

            // Copies each image's URL and description into an AssetImage.
            CreateMap<ImageDataModel, AssetImage>()
                .ForMember(d => d.Url, opt => opt.MapFrom(s => s.Url))
                .ForMember(d => d.PhotoDescription, opt => opt.MapFrom(s => s.Description));
            
            // DateDescription adds the channel, for example "20:00 – 21:30, News". Duration
            // divides seconds by 60, so 5400 becomes "90" followed by the localized minutes word.
            CreateMap<ProgramDataModel, TalladexAssetModel>()
                .ForMember(d => d.DateDescription,
                    opt => opt.MapFrom(s => $"{s.Start:HH:mm} – {s.Stop:HH:mm}, {s.ChannelName}"))
                .ForMember(d => d.DateHeader, opt => opt.MapFrom(s => dayFormatService.GetAssetDay(s.Start, s.Stop, 5, isPlural: true, isUpperCase: true)))
                .ForMember(d => d.Progress, opt => opt.MapFrom(s =>
                    ((DateTimeOffset.Now - s.Start).TotalMinutes) / (s.Stop - s.Start).TotalMinutes))
                .ForMember(d => d.IsNuragoEnabled, opt => opt.MapFrom(s => s.Analytics.IsNuragoEnabled))
                .ForMember(d => d.Countries, opt => opt.MapFrom(s => s.Countries != null ? string.Join(", ", s.Countries.Select(x => x.Name)) : string.Empty))
                .ForMember(d => d.Duration, opt => opt.MapFrom(s => $"{s.DurationSeconds / 60} {stringsService.Format("sdk.minutes")}"))
                .ForMember(d => d.ImageDescription, opt => opt.MapFrom(s => s.Images != null && s.Images.FirstOrDefault() != null ? s.Images.FirstOrDefault().Description : string.Empty))
                .ForMember(d => d.AssetTime, opt => opt.MapFrom(s => $"{s.Start:HH:mm} – {s.Stop:HH:mm}"))
                .ForMember(d => d.TitleWithNextPrefix, opt => opt.MapFrom(s => $"{stringsService.Format("sdk.next")} {s.Title}"))
                .ForMember(d => d.IsChannelIconVisible, opt => opt.MapFrom(s => !string.IsNullOrWhiteSpace(s.ChannelIcon)))
                .ForMember(d => d.AssetType, opt => opt.MapFrom(s => EpgUtil.GetAssetStatus(s.Start, s.Stop)))
                .ForMember(d => d.Description, opt => opt.MapFrom(s => s.ShortDescription))
                .AfterMap((src, dest, ctx) =>
                {
                    SetFreeAccessType(src.PurchaseOptions, dest);

                    dest.Genre = MapGenre(src.Categories);
                    dest.MainGenre = MapGenre(src.Categories, true);

                    // Images are built only when none are present, so values already on the
                    // destination are kept.
                    if (dest.AssetImages == null)
                    {
                        var assetImages = GetAssetImages(src.Images, ctx);
                        if (assetImages != null)
                        {
                            // Cover height is the tallest image but at least 112. An empty list
                            // gives 112, a tallest image of 90 gives 112, and one of 200 gives
                            // 200.
                            var height = assetImages.Any() ? assetImages.Max(i => i.Height) : 0;
                            dest.CoverImageHeight = Math.Max(height, 112);
                            dest.AssetImages = new ThreadSafeObservableCollection<AssetImage>(assetImages);
                        }
                    }

                    // Requests a 40 by 20 crop scaled by device density; at density 2 the URL asks
                    // for 80 by 40.
                    dest.CroppedChannelIcon = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Minimize,
                        (int)(40 * this.screenDimensionsManager.DeviceDensity),
                        (int)(20 * this.screenDimensionsManager.DeviceDensity), dest.ChannelIcon);
                    this.metadataService.SetTileTitle(dest);
                    this.metadataService.SetEpgTileTitleDescription(dest);
                    this.SetEpgCastImage(src, dest);

                    // Must follow the Genre assignment above. For example, it joins to "20:00 –
                    // 21:30 · Drama".
                    dest.TimeGenreDescription =
                        $"{dest.AssetTime} · {dest.Genre}";
                });
        }

        private void ConfigureMapperForRecommendations()
        {
            // Adds to the list-tile rules a recommendation type: Ppv when the program is
            // pay-per-view, otherwise Common.
            CreateMap<ProgramDataModel, RecommendationTileModel>()
                .IncludeBase<ProgramDataModel, TalladexListTileModel>()
                .ForMember(d => d.RecommendationType,
                    options => options.MapFrom(s => s.IsPpv ? RecommendationType.Ppv : RecommendationType.Common));
        }

        private void ConfigureMapperForRecordings()
        {
            // Uses only the inherited list-tile rules.
            CreateMap<ProgramDataModel, RecordingTileModel>()
                .IncludeBase<ProgramDataModel, TalladexListTileModel>();
        }

        private void ConfigureMapperForSearch()
        {
            CreateMap<ChannelDataModel, SearchChannelTileModel>()
                .AfterMap((src, dest) =>
                {
                    // Replaces the mapped icon URL with an 80 by 45 crop scaled by density; at
                    // density 3 it asks for 240 by 135.
                    dest.ChannelIcon = SizeUtil.GetUrlForServerCrop(ServerCropMethodType.Minimize,
                        (int)(80 * this.screenDimensionsManager.DeviceDensity),
                        (int)(45 * this.screenDimensionsManager.DeviceDensity), dest.ChannelIcon);

                    // Icon visibility comes from configuration, not from whether an icon URL
                    // exists.
                    dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible;
                });
        }
    }
}
