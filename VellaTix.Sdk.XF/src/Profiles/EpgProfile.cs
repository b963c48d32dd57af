/*
 * Registers the mappings that turn programme guide data into the models the guide screens show:
 * tiles become program data, program data becomes TV guide tiles and "now on TV" tiles, channels
 * become selected-channel models, and now-on-TV tiles become asset models. Configure must run
 * before any of these maps are used. Several maps call mapperService.Map inside their own actions,
 * so they rely on the nested maps being available when the mapping runs. Channel icon visibility
 * is worked out the same way in four of the maps from the shared configuration container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Messages;
using Dordenor.Modules.Mobile.Profiles;
using Dordenor.Video.Epg.Messages;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Profiles
{
    public class EpgProfile : TalladexProfileBase, IProfile
    {
        public EpgProfile(IMapper mapperService, IMapperConfiguration mapperConfiguration, IScreenDimensionsManager screenDimensionsManager, IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, IDevicePlatform devicePlatform, IStringsService stringsService, IMetadataService metadataService, IDeviceConfig deviceConfig)
            : base(mapperService, mapperConfiguration, screenDimensionsManager, configurationContainer, devicePlatform, stringsService, metadataService, deviceConfig)
        {
        }

        public void Configure()
        {
            // These maps and the one at the end pass no custom action.
            CreateMap<IBaseTileModel, TalladexAssetModel>();
            CreateMap<TalladexAssetModel, TalladexAssetModel>();
            #region EpgProgramTile
            // The custom action for EpgProgramTile runs first, so the channel id and PVR and
            // timeshift flags set below replace anything it wrote.
            CreateMap<VellaTixProgramTile, ProgramDataModel>((src, dest) =>
            {
                mapperConfiguration.GetCustomMapAction<EpgProgramTile, ProgramDataModel>()?.Invoke(src, dest);
                // With no TileChannel, ChannelId keeps whatever the custom action set.
                if (src.TileChannel != null)
                {
                    dest.ChannelId = src.TileChannel.Id;
                }

                dest.IsLPvrEnabled = src.IsLocalPvrEnabled;
                dest.IsNPvrEnabled = src.IsNpvrEnabled;
                // A missing timeshift value becomes false.
                dest.IsTimeshiftEnabledForCatchup = src.IsTimeshiftEnabledForCatchup.GetValueOrDefault();
                dest.IsTimeshiftEnabledForNpvr = src.IsTimeshiftEnabledForNpvr.GetValueOrDefault();
            });
            CreateMap<ProgramDataModel, TvGuideTileModel>((src, dest) =>
            {
                // A programme running from 20:05 to 21:00 gives StartTime "20:05" and AssetTime
                // "20:05 – 21:00".
                dest.StartTime = $"{src.Start:HH:mm}";
                dest.AssetTime = $"{src.Start:HH:mm} – {src.Stop:HH:mm}";
                dest.IsNuragoEnabled = src.Analytics?.IsNuragoEnabled ?? false;
                dest.ProgressSeconds = EpgUtil.GetProgressValue(src.Start, src.Stop);
                dest.AssetType = EpgUtil.GetAssetType(src.Start, src.Stop);
                dest.Genre = MapGenre(src.Categories, false);
                dest.MainGenre = MapGenre(src.Categories, true);
                dest.GenreCodenames = GetGenreCodenames(src.Categories);
                SetFreeAccessType(src.PurchaseOptions, dest);
                // The icon shows only when configuration enables it and one-channel mode is off.
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible && !configurationContainer.Configuration.IsOneChannelModeEnabled;
                dest.IsNoTimeshiftIconConfigurationVisible = deviceConfig.IsNoTimeShiftIconVisible;
                if (src.Categories != null)
                {
                    // Category names go into the hour cell description only when categories exist;
                    // otherwise it keeps its earlier value.
                    dest.HourAssetCellDescription = JoinDescriptionAndCategory($" – {dest.Stop:HH:mm}", src.Categories.Select(k => k.Name).ToList());
                }

                metadataService.SetTileTitle(dest);
                metadataService.SetEpgTileTitleDescription(dest, dest.Type);
                SetEpgMetadataImage(src, dest);
                // CoverUrl is null when no main image is found for the "photo" type.
                dest.CoverUrl = metadataService.GetMainImage(src.Images, new string[] { "photo" })?.Url;
                // AssetTime is set above, so this line must stay after it.
                dest.TimeGenreDescription = dest.AssetTime + " · " + dest.GenreWithSeasonEpisode;
            });
            // The list holds the current programme and, optionally, the next one.
            CreateMap<List<ProgramDataModel>, NowOnTvTileModel>((src, dest) =>
            {
                var data = src.ToList();
                // An empty list leaves dest unchanged.
                if (data == null || !data.Any())
                {
                    return;
                }

                // Only the first two entries are used; for a list of three, the third is ignored.
                var current = data[0];
                var next = data.Count > 1 ? data[1] : null;
                // The current programme fills the tile through the single ProgramDataModel map
                // below.
                mapperService.Map(current, dest, false);
                dest.HideInEpg = current.HideInEpg;
                // With only one programme in the list, SecondAsset is null.
                dest.SecondAsset = next != null ? mapperService.Map<ProgramDataModel, TalladexAssetModel>(next, true) : null;
            });
            CreateMap<ProgramDataModel, NowOnTvTileModel>((src, dest) =>
            {
                // The tile is named after the channel, while FirstAsset holds the programme
                // itself.
                dest.Name = src.ChannelName;
                SetFreeAccessType(src.PurchaseOptions, dest);
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible && !configurationContainer.Configuration.IsOneChannelModeEnabled;
                dest.FirstAsset = mapperService.Map<ProgramDataModel, TalladexAssetModel>(src, false);
                dest.IsCatchupEnabled = src.IsCatchupEnabled;
                dest.IsRegionInfoVisible = src.IsRegionRestrictionEnabled;
            });
            CreateMap<ChannelDataModel, SelectedChannelModel>((src, dest) =>
            {
                // The channel id comes from OriginEntityId, and both name fields take the channel
                // title.
                dest.ChannelId = src.OriginEntityId;
                dest.ChannelCodename = src.Codename;
                dest.ChannelName = src.Title;
                dest.Name = src.Title;
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible && !configurationContainer.Configuration.IsOneChannelModeEnabled;
            });
            CreateMap<NowOnTvTileModel, TalladexAssetModel>((src, dest) =>
            {
                // Asset fields come from FirstAsset, and icon visibility is then set again from
                // configuration.
                mapperService.Map<AssetModel, TalladexAssetModel>(src.FirstAsset, dest, false);
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible && !configurationContainer.Configuration.IsOneChannelModeEnabled;
            });
            CreateMap<TvGuideTileModel, TalladexAssetModel>();
            #endregion
        }
    }
}
