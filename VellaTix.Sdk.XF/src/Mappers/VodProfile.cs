/*
 * Configures AutoMapper maps for on-demand video tiles: a contract tile becomes a
 * TalladexVodDataModel, which then maps to a detail asset model, a list tile or a recommendation
 * tile. Simple members are set with ForMember. Everything that needs the base class helpers or the
 * injected services runs in AfterMap callbacks after the member mapping. The recommendation map
 * includes the list map, so both list steps and recommendation steps apply to a recommendation
 * tile.
 */
using System;
using System.Linq;
using AutoMapper;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.DataModels;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Mappers
{
    /// <summary>
    /// AutoMapper profile turning on-demand video tiles into detail (TalladexAssetModel), list
    /// (TalladexListTileModel) and recommendation tile models; the base class supplies the image and
    /// access helpers and the configuration used here.
    /// </summary>
    public class VodProfile : TalladexProfileBase
    {
        #region Ctor

        /// <summary>
        /// Used only to build the availability text from the end publish date.
        /// </summary>
        private readonly IDayFormatService dayFormatService;

        /// <summary>
        /// Sets tile titles and descriptions on destination models inside the AfterMap callbacks.
        /// </summary>
        private readonly IMetadataService metadataService;

        /// <summary>
        /// The first four services go to the base class; only the last two are kept here.
        /// </summary>
        public VodProfile(IScreenDimensionsManager screenDimensionsManager, IConfigurationContainer<Portable.Data.TalladexSdkConfiguration> configurationContainer, IDevicePlatform devicePlatform, IStringsService stringsService, IDayFormatService dayFormatService, IMetadataService metadataService) : base(
            screenDimensionsManager, configurationContainer, devicePlatform, stringsService)
        {
            this.dayFormatService = dayFormatService;
            this.metadataService = metadataService;
        }

        #endregion Ctor

        #region Configure

        public override void Configure()
        {
            ConfigureMapperForVods();
        }

        #endregion Configure
        #region Streams

        private void ConfigureMapperForVods()
        {
            // IncludeBase makes the VodTile-to-VodDataModel configuration also apply to this
            // derived pair, so the inherited members are mapped by that map.
            CreateMap<VellaTix.Contracts.Messages.VellaTixVodTile, TalladexVodDataModel>()
                .IncludeBase<Dordenor.Belberel.Vod.Tiles.Contracts.VodTile, VodDataModel>();

            // Detail map; the AfterMap below runs once the ForMember rules have filled the
            // destination.
            CreateMap<TalladexVodDataModel, TalladexAssetModel>()
                .ForMember(d => d.IsNuragoEnabled, options => { options.MapFrom(s => s.Analytics.IsNuragoEnabled); })
                .ForMember(d => d.Countries, options => { options.MapFrom(s => s.Countries != null ? String.Join(", ", s.Countries.Select(x => x.Name)) : String.Empty); })
                .ForMember(d => d.Duration, options => {
                    // DurationSeconds is divided by 60 and followed by the localized minutes word,
                    // for example 5400 seconds gives "90" plus that word.
                    options.MapFrom(s => string.Format("{0} {1}", s.DurationSeconds / 60,
                        stringsService.Format("sdk.minutes")));
                })
                .ForMember(d => d.ChannelIcon, options => { options.MapFrom(s => s.CatchupInfo.Channel != null ? s.CatchupInfo.Channel.LogoUrl : null); })
                .ForMember(d => d.IsChannelIconVisible, options => { options.MapFrom(s => s.CatchupInfo.Channel != null && !String.IsNullOrEmpty(s.CatchupInfo.Channel.LogoUrl)); })
                .ForMember(d => d.ImageDescription, options => { options.MapFrom(s => s.Images != null && s.Images.FirstOrDefault() != null ? s.Images.FirstOrDefault().Description : String.Empty); })
                .ForMember(d => d.AssetType, options => { options.MapFrom(s=> AssetType.Vod); })
                .ForMember(d => d.Description, options => {
                    options.MapFrom(s => s.ShortDescription);
                })
                .AfterMap((src, dest, ctx) =>
                {
                    SetFreeAccessType(src.PurchaseOptions, dest);

                    dest.Genre = MapGenre(src.Categories);
                    dest.MainGenre = MapGenre(src.Categories,true);

                    // Images are built only when the destination has none yet, so images that are
                    // already set are kept.
                    if (dest.AssetImages == null)
                    {
                        var images = GetAssetImages(src.Images, ctx);
                        if (images != null)
                        {
                            // Max throws on an empty sequence, so an empty list uses 0 instead.
                            // The height is then floored at 112: a tallest image of 90 gives 112,
                            // and one of 200 gives 200.
                            var maxImageHeight = images.Any() ? images.Max(i => i.Height) : 0;
                            dest.CoverImageHeight = Math.Max(maxImageHeight, 112);
                            dest.AssetImages = new ThreadSafeObservableCollection<AssetImage>(images);
                        }
                    }

                    metadataService.SetTileTitle(dest);

                    metadataService.SetVodTileTitleDescription(dest);

                    SetVodCastImage(src, dest);
                    dest.PosterImageUrl = GetAssetPosterUrl(src.Images);

                    // The year is shown only when the end date falls in another year than the
                    // current one. Within the current year, the configuration can add a dot after
                    // the month.
                    var dateFormat = "dd.MM, HH:mm";

                    if (src.EndPublishDate.Year != DateTimeOffset.Now.Year)
                    {
                        dateFormat = "dd.MM.yyyy, HH:mm";
                    }
                    else if (this.configurationContainer.Configuration.AddDotAfterMonth)
                    {
                        dateFormat = "dd.MM., HH:mm";
                    }

                    // An end date in the DateTimeOffset.MaxValue year counts as open-ended, so the
                    // availability text stays hidden. Note that the description starts with a
                    // space.
                    if (src.EndPublishDate.Year < DateTimeOffset.MaxValue.Year)
                    {                        
                        dest.AvailabilityDescription = $" {this.dayFormatService.GenerateNameOfWeekDay(src.EndPublishDate, includeTime: true, dateTimeFormat: dateFormat)}";
                        dest.IsAvailabilityInfoVisible = true;
                    }
                });

            // List tile map. GenreWithSeasonEpisode simply repeats the genre here. DateHeader uses
            // the default ToString of PublishDate.
            CreateMap<TalladexVodDataModel, TalladexListTileModel>()
                .ForMember(d => d.ImageDescription, options => { options.MapFrom(s => s.Images != null && s.Images.FirstOrDefault() != null ? s.Images.FirstOrDefault().Description : String.Empty); })      
                .AfterMap((src, dest) =>
                {
                    SetFreeAccessType(src.PurchaseOptions, dest);

                    dest.Genre = MapGenre(src.Categories);
                    dest.GenreWithSeasonEpisode = dest.Genre;
                    dest.DateHeader = src.PublishDate.ToString();
                    // The cover image is chosen using whatever TileWidth the destination holds at
                    // this point.
                    SetCoverTileImages(src.Images, dest, dest.TileWidth);
                    metadataService.SetTileTitle(dest);
                });

            // Through IncludeBase, the list map's member rules and AfterMap also run for this
            // type. This AfterMap then hides the gradient and adds the poster URL.
            CreateMap<TalladexVodDataModel, RecommendationTileModel>()
                .IncludeBase<TalladexVodDataModel, TalladexListTileModel>()
                 .ForMember(d => d.AssetType, options => { options.MapFrom(s => AssetType.Vod); })
                .AfterMap((src, dest) =>
                {
                    dest.IsGradientVisible = false;
                    // When no image matches "poster", the null-conditional leaves
                    // OriginalPosterUrl null instead of throwing.
                    dest.OriginalPosterUrl = GetMainImage(src.Images, "poster")?.Url;
                    dest.DateHeader = src.PublishDate.ToString();
                });
        }

        #endregion Streams
    }
}
