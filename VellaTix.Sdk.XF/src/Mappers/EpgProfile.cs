/*
 * Registers the AutoMapper maps that turn EPG program and channel data into TV guide tiles,
 * now-on-TV tiles, selected-channel models and generic Talladex asset models. Member mappings
 * rename or compute fields. AfterMap callbacks then add values from configuration, from the
 * metadata service and from inherited helpers, and they run after convention mapping has filled
 * the destination. A now-on-TV tile is built from a sequence of programs by a custom converter.
 * That converter maps the first program through the single-program map and the second program into
 * SecondAsset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.Portable.Utils;

namespace VellaTix.Sdk.XF.Mappers
{
    public class EpgProfile : TalladexProfileBase
    {
        private readonly IDayFormatService dayFormatService;
        private readonly IMetadataService metadataService;

        public EpgProfile(IScreenDimensionsManager screenDimensionsManager,
                          IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                          IDevicePlatform devicePlatform,
                          IStringsService stringsService,
                          IDayFormatService dayFormatService,
                          IMetadataService metadataService) : base(screenDimensionsManager, configurationContainer, devicePlatform, stringsService)
        {
            this.dayFormatService = dayFormatService;
            this.metadataService = metadataService;
        }

        public override void Configure()
        {
            CreateMap<IBaseTileModel, TalladexAssetModel>();
            CreateMap<TalladexAssetModel, TalladexAssetModel>();

            // IncludeBase also applies the EpgProgramTile map's member configuration. Only the
            // channel id and the two PVR flags, whose source names differ, are set here.
            CreateMap<VellaTix.Messages.VellaTixProgramTile, ProgramDataModel>()
            .ForMember(d => d.ChannelId, options => options.MapFrom(s => s.TileChannel.Id))
            .ForMember(d => d.IsLPvrEnabled, options => options.MapFrom(s => s.IsLocalPvrEnabled))
            .ForMember(d => d.IsNPvrEnabled, options => options.MapFrom(s => s.IsNpvrEnabled))
            .IncludeBase<Dordenor.Video.Epg.Messages.EpgProgramTile, ProgramDataModel>();

            CreateMap<ProgramDataModel, TvGuideTileModel>()
            .ForMember(d => d.StartTime, options => options.MapFrom(s => $"{s.Start:HH:mm}"))                                                         
            .ForMember(d => d.AssetTime, options => options.MapFrom(s => $"{s.Start:HH:mm} – {s.Stop:HH:mm}"))
            .ForMember(d => d.IsNuragoEnabled, options => options.MapFrom(s => s.Analytics.IsNuragoEnabled))
            .ForMember(d => d.Progress, options => options.MapFrom(s => EpgUtil.GetProgressValue(s.Start, s.Stop)))
            .ForMember(d => d.IsRegionRestrictionEnabled, options => options.MapFrom(s => s.IsRegionRestrictionEnabled))
            .ForMember(d => d.AssetType, options => options.MapFrom(s => EpgUtil.GetAssetStatus(s.Start, s.Stop)))
            .AfterMap((src, dest) =>
            {
                // A null source or destination ends the callback here without the extra fields.
                if (src == null || dest == null) return;
                dest.Genre = MapGenre(src.Categories, false);
                dest.MainGenre = MapGenre(src.Categories,true);
                SetFreeAccessType(src.PurchaseOptions, dest);
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible;
                if (src.Categories != null)
                {
                    // Convention mapping has already filled dest.Stop, so for the example above
                    // the cell text starts with " – 21:30" and is joined with the category names.
                    // Without categories this field keeps whatever the member mapping gave it.
                    dest.HourAssetCellDescription = JoinDescriptionAndCategory($" – {dest.Stop:HH:mm}", src.Categories.Select(k=>k.Name).ToList());
                }
                metadataService.SetTileTitle(dest);
                metadataService.SetEpgTileTitleDescription(dest);
                SetEpgCastImage(src, dest);
                dest.CoverUrl = GetMainImage(src.Images, "photo")?.Url;
                // This is set last so that it reads AssetTime from the member mapping and
                // GenreWithSeasonEpisode as it stands after the metadata calls, for example "20:00
                // – 21:30 · " followed by that value.
                dest.TimeGenreDescription = dest.AssetTime  + " · " + dest.GenreWithSeasonEpisode;
            });

            // A missing destination tile is created in NowOnTvTileConverter before this lambda
            // runs.
            CreateMap<IEnumerable<ProgramDataModel>, NowOnTvTileModel>().ConvertUsing(new NowOnTvTileConverter((assets, nowOnTvTile, ctx) =>
            {
                var programs = assets.ToList();
                // An empty sequence leaves the tile unchanged.
                if(programs == null || !programs.Any())
                {
                    return;
                }
                var first = programs[0];
                // With only one program, second is null and SecondAsset is mapped from null.
                var second = programs.Count > 1 ? programs[1] : null;
                // Fills the tile through the ProgramDataModel to NowOnTvTileModel map below,
                // including its AfterMap.
                ctx.Mapper.Map(first, nowOnTvTile);
                nowOnTvTile.HideInEpg = first.HideInEpg;
                nowOnTvTile.SecondAsset = ctx.Mapper.Map<TalladexAssetModel>(second);
            }));

            CreateMap<ProgramDataModel, NowOnTvTileModel>()
            .ForMember(d => d.Id, options => options.MapFrom(s => s.Id))
            .ForMember(d => d.Type, options => options.MapFrom(s => s.Type))
            .ForMember(d => d.OriginEntityId, options => options.MapFrom(s => s.OriginEntityId))
            .ForMember(d => d.Codename, options => options.MapFrom(s => s.Codename))
            .ForMember(d => d.Name, options => options.MapFrom(s => s.ChannelName))
            .ForMember(d => d.ChannelIcon, options => options.MapFrom(s => s.ChannelIcon))
            .ForMember(d => d.ChannelCodename, options => options.MapFrom(s => s.ChannelCodename))
            .ForMember(d => d.ChannelId, options => options.MapFrom(s => s.ChannelId))
            .AfterMap((src, dest, ctx) =>
            {
                SetFreeAccessType(src.PurchaseOptions, dest);
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible;
                // FirstAsset holds the same program again, this time as an asset model.
                dest.FirstAsset = ctx.Mapper.Map<TalladexAssetModel>(src);
                dest.IsCatchupEnabled = src.IsCatchupEnabled;
                dest.IsRegionInfoVisible = src.IsRegionRestrictionEnabled;
            });

            CreateMap<ChannelDataModel, SelectedChannelModel>()
                .ForMember(d => d.ChannelId, options => options.MapFrom(s => s.OriginEntityId))
                .ForMember(d => d.ChannelCodename, options => options.MapFrom(s => s.Codename))
                .ForMember(d => d.ChannelName, options => options.MapFrom(s => s.Title))
                .ForMember(d => d.Name, options => options.MapFrom(s => s.Title))
                .AfterMap((src, dest) =>
            {
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible;
            });

            CreateMap<NowOnTvTileModel, TalladexAssetModel>()
                .AfterMap((src, dest, ctx) =>
            {
                // FirstAsset is copied onto dest after the property mapping, so its values replace
                // fields with the same names. The icon flag is set after this copy, so the
                // configuration decides it.
                ctx.Mapper.Map(src.FirstAsset, dest);
                dest.IsChannelIconVisible = configurationContainer.Configuration.IsChannelIconVisible;
            });
            CreateMap<TvGuideTileModel, TalladexAssetModel>();
        }

        /// <summary>
        /// Wraps a delegate as an AutoMapper type converter, so the conversion lambda gets the
        /// resolution context and can map through ctx.Mapper.
        /// </summary>
        public class NowOnTvTileConverter : ITypeConverter<IEnumerable<ProgramDataModel>, NowOnTvTileModel>
        {
            private readonly Action < IEnumerable<ProgramDataModel>, NowOnTvTileModel, ResolutionContext> convertAction;

            public NowOnTvTileConverter(Action< IEnumerable<ProgramDataModel>, NowOnTvTileModel, ResolutionContext> convertAction)
            {
                this.convertAction = convertAction;
            }

            public NowOnTvTileModel Convert(IEnumerable < ProgramDataModel> assets, NowOnTvTileModel nowOnTvTile, ResolutionContext context)
            {
                // When AutoMapper passes no destination, a new tile is created. Otherwise the
                // given tile is filled in place and returned.
                if (nowOnTvTile == null)
                {
                    nowOnTvTile = new NowOnTvTileModel();
                }
                convertAction(assets, nowOnTvTile, context);
                return nowOnTvTile;
            }
        }
    }
}
