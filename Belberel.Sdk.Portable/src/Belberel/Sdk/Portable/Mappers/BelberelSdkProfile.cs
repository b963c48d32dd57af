/*
 * Registers AutoMapper maps that turn service contract results (tiles, EPG programs and channels,
 * VOD items, agreements, media files) into SDK data models, and those data models into UI tile and
 * asset models. The constructor only stores dependencies, and the maps exist once Configure has
 * run. Several maps use AfterMap callbacks that read the injected DRM description, device
 * platform, configuration and settings at mapping time rather than at registration. The channel
 * logo image role is read from settings on the first channel mapping and cached in a field for the
 * profile's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Dordenor.Common.Contracts.Messages;
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.MobileManagement.Contracts.Messages;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.User.AppResources;
using Dordenor.Belberel.User.Contracts.Messages;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Video.Agreements.Messages;
using Dordenor.Video.Epg.Messages;
using Dordenor.Video.Epg2.Contracts.Messages;
using Dordenor.Video.Pvr.Contracts.Messages;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Portable.Data;
using Belberel.Social.Abstractions.Messages;
using AvailableDaysDataModel = Belberel.Sdk.Abstractions.DataModels.AvailableDaysDataModel;
using BaseTileDataModel = Dordenor.Sdk.Abstractions.DataModels.BaseTileDataModel;
using CategoryDataModel = Belberel.Sdk.Abstractions.DataModels.CategoryDataModel;
using CategoryResult = Dordenor.Video.Contracts.Messages.CategoryResult;
using CountryDataModel = Belberel.Sdk.Abstractions.DataModels.CountryDataModel;
using CountryResult = Dordenor.Video.Contracts.Messages.CountryResult;
using FreeAccessType = Dordenor.Video.Contracts.Messages.FreeAccessType;
using ImageDataModel = Belberel.Sdk.Abstractions.DataModels.ImageDataModel;
using ImageResult = Dordenor.Video.Contracts.Messages.ImageResult;
using VellaTixChannelTile = VellaTix.Messages.VellaTixChannelTile;
using MediaFileResult = Dordenor.Video.Contracts.Messages.MediaFileResult;
using PersonDataModel = Belberel.Sdk.Abstractions.DataModels.PersonDataModel;
using PersonResult = Dordenor.Video.Contracts.Messages.PersonResult;
using PvrProgramGroupTile = Dordenor.Video.Pvr.Contracts.Messages.PvrProgramGroupTile;
using SearchGroupDataModel = Belberel.Sdk.Abstractions.DataModels.SearchGroupDataModel;
using SearchGroupResult = Dordenor.Belberel.Tiles.Messages.SearchGroupResult;
using SearchTileResult = Dordenor.Belberel.Tiles.Messages.SearchTileResult;
using SportsmanResult = Dordenor.Video.Contracts.Messages.SportsmanResult;
using TimedMediaFileResult = VellaTix.Contracts.Messages.TimedMediaFileResult;
using TrackingLastProgressResult = Dordenor.Video.Contracts.Messages.TrackingLastProgressResult;
using UserAgreementResult = Dordenor.Video.Agreements.Messages.UserAgreementResult;
using Dordenor.Sdk.Abstractions.Navigation;
using Dordenor.Belberel.Vod.Tiles.Contracts;

namespace Belberel.Sdk.Portable.Mappers
{
    /// <summary>
    /// AutoMapper profile whose map registration lives in Configure rather than the constructor, so
    /// the injected services are already set when the callbacks are built.
    /// </summary>
    public class BelberelSdkProfile : Profile, IMapperProfile
    {
        /// <summary>
        /// Supplies the CanGuestPlay flag that gates every free-access calculation in
        /// SetFreeAccessType.
        /// </summary>
        private readonly IConfigurationContainer<BelberelSdkConfiguration> configurationContainer;
        /// <summary>
        /// Its PlatformCodename selects which purchase option applies to this device.
        /// </summary>
        private readonly IDevicePlatform devicePlatform;
        private readonly IStringsService stringsService;
        /// <summary>
        /// Read lazily by ChannelIconRoleCodename for the channel logo image role.
        /// </summary>
        private readonly ISettingsManager settingsManager;
        /// <summary>
        /// Decides both the DRM system type on playback items and which media file format supplies
        /// the stream URL.
        /// </summary>
        private readonly DrmDescription drmDescription;

        /// <summary>
        /// Fallback image role, used both when the setting is blank and as a second lookup when the
        /// configured role finds no image.
        /// </summary>
        private const string defaultIconRoleCodename = "icon";
        /// <summary>
        /// Empty means the setting has not been read yet; after the first read it holds a non-blank
        /// value, so the settings are queried once.
        /// </summary>
        private string channelIconRoleCodename = string.Empty;

        public BelberelSdkProfile(
            IConfigurationContainer<BelberelSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform,
            IStringsService stringsService,
            ISettingsManager settingsManager,
            DrmDescription drmDescription)
        {
            this.configurationContainer = configurationContainer;
            this.devicePlatform = devicePlatform;
            this.stringsService = stringsService;
            this.settingsManager = settingsManager;
            this.drmDescription = drmDescription;
        }

        public void Configure()
        {
            CreateMap<AvailableDay, AvailableDaysDataModel>();

            CreateMap<BaseTile, BaseTileDataModel>();

            CreateMap<CategoryResult, CategoryDataModel>();
            CreateMap<CollectionContentTile, CollectionContentDataModel>();
            CreateMap<CountryResult, CountryDataModel>();
            CreateMap<ImageResult, ImageDataModel>();

            // DrmSystemType is set on every map. Of the source formats, the first whose Type
            // equals the DRM format type wins; with formats A and B where only B matches,
            // StreamUrl becomes B.Url. With no match, or null Formats, StreamUrl and MediaTracks
            // keep what convention mapping gave them.
            CreateMap<MediaFileResult, PlaybackItem>()
                .AfterMap((src, dest) =>
                {
                    dest.DrmSystemType = drmDescription.DrmSystemType;
                    var format = src?.Formats?.FirstOrDefault(f => f.Type == drmDescription.MediaFileFormatType);
                    if (format != null)
                    {
                        dest.StreamUrl = format.Url;
                        dest.MediaTracks = format.MediaTracks;
                    }
                });

            CreateMap<PersonResult, PersonDataModel>();
            CreateMap<SearchGroupResult, SearchGroupDataModel>();
            CreateMap<SearchTileResult, BaseTileDataModel>();

            CreateMap<TileCategory, CategoryDataModel>();
            CreateMap<TileCountry, CountryDataModel>();
            CreateMap<TileImage, ImageDataModel>();
            CreateMap<TilePerson, PersonDataModel>();
            CreateMap<TilePublicationPeriod, PublicationPeriodDataModel>();
            CreateMap<TileToplist, ToplistDataModel>();

            // Reuses the base map, including its AfterMap, so timed files get the same DRM format
            // selection.
            CreateMap<TimedMediaFileResult, PlaybackItem>().IncludeBase<MediaFileResult, PlaybackItem>();

            // AfterMap runs after member mapping, so DefinitionText is already filled on the
            // destination and is copied as the translated text; a null Value becomes false.
            CreateMap<UserAgreementResult, AgreementModel>().AfterMap((src, dest) =>
            {
                dest.AgreementTranslatedText = dest.DefinitionText;
                dest.AgreementValue = src.Value != null ? src.Value.Value : false;
            });

            // Same handling as the UserAgreementResult map, for the other agreement contract type.
            CreateMap<AgreementResult, AgreementModel>().AfterMap((src, dest) =>
            {
                dest.AgreementTranslatedText = dest.DefinitionText;
                dest.AgreementValue = src.Value != null ? src.Value.Value : false;
            });

            // Flattens the nested TileChannel fields onto the program, reads the source property
            // spelled OrginalTitle, and takes Year from Date. People go through the TilePerson map
            // and are grouped by RoleCodename into lists: two people with role A and one with role
            // B give two keys, with two and one entries.
            CreateMap<EpgProgramTile, ProgramDataModel>()
                .ForMember(d => d.ChannelCodename, options => options.MapFrom(s => s.TileChannel.Codename))
                .ForMember(d => d.ChannelId, options => options.MapFrom(s => s.TileChannel.Id))
                .ForMember(d => d.ChannelName, options => options.MapFrom(s => s.TileChannel.Title))
                .ForMember(d => d.IsChannelPublished, options => options.MapFrom(s => s.TileChannel.IsPublished))
                .ForMember(d => d.ChannelIcon, option => option.MapFrom(s => s.TileChannel.LogoUrl))
                .ForMember(d => d.ChannelIconColorPrimaryUrl, option => option.MapFrom(s => s.TileChannel.LogoColorPrimaryUrl))
                .ForMember(d => d.ChannelIconAndroidTvUrl, option => option.MapFrom(s => s.TileChannel.LogoAndroidTvUrl))
                .ForMember(d => d.OriginalTitle, option => option.MapFrom(s => s.OrginalTitle))
                .ForMember(d => d.People, options => options.ResolveUsing((src, dest, member, ctx) =>
                    ctx.Mapper.Map<IEnumerable<TilePerson>, IEnumerable<PersonDataModel>>(src.People)
                       .GroupBy(p => p.RoleCodename)
                       .ToDictionary(g => g.Key, g => g.ToList())))
                .ForMember(d => d.Year, options => options.MapFrom(s => s.Date))
                .ForMember(d => d.Publications, options => options.MapFrom(s => s.Publication));

            // Picks the first image whose Role equals the configured logo role using an ordinal
            // comparison. If that yields no URL and the configured role is not "icon" (compared
            // ignoring case), it retries with role "icon". Example: setting "logo", images only
            // with role "icon", so the icon URL is used; with no match at all ChannelIcon ends up
            // null, overriding any convention value.
            CreateMap<EpgChannelTile, ChannelDataModel>()
                .ForMember(d => d.OriginalTitle, option => option.MapFrom(s => s.OrginalTitle))
                .AfterMap((src, dest) =>
                {
                    var tileImages = src.Images;
                    var logoImageUrl = tileImages?
                        .Where(i => i.Role == ChannelIconRoleCodename)
                        .Select(i => i.Url)
                        .FirstOrDefault();
                    // логотипы нужны не у всех каналов, а быстрый ответ в виде дефолтных изображений по 
                    // роли
                    if (string.IsNullOrWhiteSpace(logoImageUrl) &&
                        !ChannelIconRoleCodename.Equals(defaultIconRoleCodename, StringComparison.CurrentCultureIgnoreCase))
                    {
                        logoImageUrl = tileImages?
                           .Where(i => i.Role == defaultIconRoleCodename)
                           .Select(i => i.Url)
                           .FirstOrDefault();
                    }
                    dest.ChannelIcon = logoImageUrl;
                });

            // Inherits the EPG channel map, including the logo selection in its AfterMap.
            CreateMap<VellaTixChannelTile, ChannelDataModel>().IncludeBase<EpgChannelTile, ChannelDataModel>();

            // People are grouped by RoleCodename as in the program map, but ToDictionary here
            // keeps each grouping itself as the value instead of a list.
            CreateMap<VodTile, VodDataModel>()
                .ForMember(d => d.People, options => options.ResolveUsing((src, dest, member, ctx) =>
                    ctx.Mapper.Map<IEnumerable<TilePerson>, IEnumerable<PersonDataModel>>(src.People)
                       .GroupBy(p => p.RoleCodename)
                       .ToDictionary(g => g.Key)))
                .ForMember(d => d.OriginalTitle, option => option.MapFrom(s => s.OrginalTitle))
                .ForMember(d => d.Publications, options => options.MapFrom(s => s.Publication));

            // Maps the data model to both the concrete UI model and its interface, so callers can
            // request either destination type.
            CreateMap<BaseTileDataModel, BaseTileModel>();
            CreateMap<BaseTileDataModel, IBaseTileModel>();

            // Free access is derived from the program's purchase options after the member mapping.
            CreateMap<ProgramDataModel, AssetModel>().AfterMap((src, dest) =>
            {
                SetFreeAccessType(src.PurchaseOptions, dest);
            });

            // A missing duration is mapped to -1, so a value of 90 stays 90 and null becomes -1.
            CreateMap<VodDataModel, AssetModel>()
               .ForMember(d => d.DurationSeconds, options =>
                options.MapFrom(s => s.DurationSeconds.HasValue
                ? s.DurationSeconds
                : -1))
                .AfterMap((src, dest) =>
                {
                    SetFreeAccessType(src.PurchaseOptions, dest);
                });
        }

        /// <summary>
        /// Leaves IsFreeAccess untouched when guest play is disabled or no purchase option matches
        /// the device platform; only the first matching option counts. It becomes true only for
        /// FreeAccess with no products, where null Products counts as zero, so FreeAccess with two
        /// products gives false.
        /// </summary>
        void SetFreeAccessType(List<TilePurchaseOption> purchaseOptions, ITileFreeAccessMode tileAvailability)
        {
            if (!configurationContainer.Configuration.CanGuestPlay)
            {
                return;
            }

            var option = purchaseOptions?
                                       .FirstOrDefault(v => v.PlatformCodename == devicePlatform.PlatformCodename);

            if (option != null)
            {
                var productsCount = option?.Products?.Count ?? 0;
                tileAvailability.IsFreeAccess = option.FreeAccessType == FreeAccessType.FreeAccess && productsCount == 0;
            }
        }

        /// <summary>
        /// Reads the logo role setting on first access; a blank setting falls back to "icon", and
        /// the result is cached in channelIconRoleCodename.
        /// </summary>
        private string ChannelIconRoleCodename
        {
            get
            {
                if (string.IsNullOrWhiteSpace(channelIconRoleCodename))
                {
                    channelIconRoleCodename = settingsManager.GetSetting<string>("Video.Epg.Tiles.TileChannelLogoImageRoleCodename");

                    if (string.IsNullOrWhiteSpace(channelIconRoleCodename))
                    {
                        channelIconRoleCodename = defaultIconRoleCodename;
                    }
                }

                return channelIconRoleCodename;
            }
        }
    }
}
