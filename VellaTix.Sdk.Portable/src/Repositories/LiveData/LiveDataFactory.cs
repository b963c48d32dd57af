/*
 * Turns the tiles stored by the DTO repositories, and the guide's answers, into the live data
 * objects the pages bind to. Write maps each tile in one liveDataDb transaction. Map copies the
 * tile's fields unless its fingerprint is unchanged, then MapRecording and MapProgress add
 * recording and continue-watching state read from the tiles realm, and programmes get their
 * recording permissions. Assets are found by tile id and updated in place, never replaced, so
 * bound pages see the change. The other methods build a section's carousel row with its template
 * key and tile size, fill the Now on TV page with recommendations and favourites order, group a
 * series' episodes, and give every guide state its available days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.EmbeddedModels;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    /// <summary>
    /// Writes the tiles the DTO repositories stored (tiles realm) into the live data realm as the
    /// objects the pages bind to: one <see cref="AssetLiveData"/> per tile id (kept and updated
    /// when it exists, so pages bound to it follow), carousels of the list of lists, the Now on TV
    /// lists and the guide's days.
    /// </summary>
    public class LiveDataFactory : ILiveDataFactory
    {
        /// <summary>
        /// The live data database. Write runs a transaction, and the realm opened inside it is
        /// where assets and guide states are found or added.
        /// </summary>
        private readonly ILiveDataDb liveDataDb;
        private readonly ILiveDataImagesMapper imagesMapper;
        private readonly IMetadataService metadataService;
        private readonly IServerTime serverTime;
        private readonly ITilesDtoDb tilesDtoDb;
        private readonly IRegionManager regionManager;
        /// <summary>
        /// Optional. Without it the recording permission flags of programmes are never set by this
        /// class.
        /// </summary>
        private readonly IRecordingPermissionService recordingPermissionService;
        /// <summary>
        /// Optional. Without it a programme with no stored recording keeps the recording fields it
        /// already had.
        /// </summary>
        private readonly IAppDataContainer<Data.CalleLinAppData> appDataContainer;
        /// <summary>
        /// Its PlatformCodename picks the purchase option and the guest setting that apply to this
        /// device.
        /// </summary>
        private readonly IDevicePlatform devicePlatform;

        public LiveDataFactory(ILiveDataDb liveDataDb, ILiveDataImagesMapper imagesMapper, IMetadataService metadataService, IServerTime serverTime, ITilesDtoDb tilesDtoDb,
            IRegionManager regionManager, IDevicePlatform devicePlatform, IRecordingPermissionService recordingPermissionService = null, IAppDataContainer<Data.CalleLinAppData> appDataContainer = null)
        {
            this.appDataContainer = appDataContainer;
            this.devicePlatform = devicePlatform;
            this.recordingPermissionService = recordingPermissionService;
            this.tilesDtoDb = tilesDtoDb;
            this.regionManager = regionManager;
            this.liveDataDb = liveDataDb;
            this.imagesMapper = imagesMapper;
            this.metadataService = metadataService;
            this.serverTime = serverTime;
        }

        public void CreateAvailableDaysLiveData(GetTilesAvailableDaysResponse response)
        {
            // A null response leaves every guide's days as they are.
            if (response == null)
                return;

            // One entry per local day from the first to the last day the guide has data for (To is the range's exclusive end).
            var first = response.From.ToLocalTime().Date;
            // The tick taken off makes To exclusive. A To at exactly local midnight of day D lists
            // days only up to D-1, while a To of 10:00 on D still lists D.
            var last = response.To.ToLocalTime().AddTicks(-1).Date;
            // Today is the server clock's date in local time, so IsToday and the fallback
            // selection do not follow the device clock.
            var today = serverTime.Now.LocalDateTime.Date;
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                // Every guide's state takes the days (the two main guides' states are made when missing).
                var keys = realm.All<TvGuideLiveData>().Select(t => t.Id).ToList()
                    .Union(new[] { TvGuideLiveData.ByHoursKeyId, TvGuideLiveData.ByChannelsKeyId }).ToList();
                foreach (var key in keys)
                {
                    // Found or added, so existing bindings to a guide state keep working.
                    var tvGuide = realm.Find<TvGuideLiveData>(key) ?? realm.Add(new TvGuideLiveData { Id = key });
                    tvGuide.FirstAvailableDate = first;
                    tvGuide.LastAvailableDate = last;
                    // The days list is created once per guide and reused afterwards; only its
                    // items are rebuilt.
                    tvGuide.AvailableDays ??= realm.Add(new AvailableDaysListLiveData());
                    // The selected date is read before Clear, because the selection points into
                    // the list that is about to be rebuilt.
                    var selected = tvGuide.SelectedDay?.DateTime.Date;
                    tvGuide.AvailableDays.Items.Clear();
                    for (var day = first; day <= last; day = day.AddDays(1))
                        tvGuide.AvailableDays.Items.Add(new AvailableDayLiveData { DateTime = day, IsToday = day == today });
                    // The selection keeps the same date when it is still listed, else today, else
                    // the first day. It becomes null when the range is empty, that is when first
                    // is after last.
                    tvGuide.SelectedDay = tvGuide.AvailableDays.Items.FirstOrDefault(d => d.DateTime == (selected ?? today))
                                          ?? tvGuide.AvailableDays.Items.FirstOrDefault(d => d.IsToday)
                                          ?? tvGuide.AvailableDays.Items.FirstOrDefault();
                }
            });
        }

        /// <summary>
        /// Returns a new unmanaged object that is not added to a realm here. IsLoading stays true
        /// until a caller fills it.
        /// </summary>
        public ListOfListsLiveData CreateListOfLists(string listOfListId) => new ListOfListsLiveData { Id = listOfListId, IsLoading = true };

        /// <summary>
        /// The sequence is materialized once, so Write can check its count and loop over it.
        /// </summary>
        public void CreateAssetsLiveData(IEnumerable<RealmObject> tiles) => Write(tiles?.ToList());

        public void SyncAssetsLiveData(IList<RealmObject> tiles) => Write(tiles);

        private void Write(IList<RealmObject> tiles)
        {
            // A null or empty list opens no write transaction.
            if (tiles == null || tiles.Count == 0)
                return;
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                // Only tile DTOs with a non-empty id are mapped. Other realm objects in the list
                // are skipped.
                foreach (var tile in tiles.OfType<IBaseTileDto>().Where(t => !string.IsNullOrEmpty(t.Id)))
                {
                    // Found or added by tile id, so a page already bound to this asset follows the
                    // update.
                    var asset = realm.Find<AssetLiveData>(tile.Id) ?? realm.Add(new AssetLiveData { Id = tile.Id });
                    // Map runs first because it sets Type, Start and Stop, which MapRecording and
                    // the permission checks below read.
                    Map((RealmObject)tile, asset);
                    MapRecording(asset);
                    MapProgress(asset);
                    // Who may record it, for the user signed in now (a factory made without the permissions leaves it).
                    if (asset.Type == "prg" && recordingPermissionService != null)
                    {
                        asset.CanRecordNetworkPvr = recordingPermissionService.CheckNetworkPvrPermission(asset, null, null);
                        asset.CanRecordSeriesNetworkPvr = recordingPermissionService.CheckSeriesNetworkPvrPermission(asset, null, null);
                    }
                }
            });
        }

        /// <summary>
        /// A recording's asset (its id names the recording: "prg.42.7") takes the stored recording's state; a programme,
        /// and a recording's asset whose recording is gone, take the programme's recording and its series' order from
        /// those the network recordings manager last fetched.
        /// </summary>
        private void MapRecording(AssetLiveData asset)
        {
            using var dtos = tilesDtoDb.GetRealm();
            // Ids with fewer than three dot-separated parts, like "prg.42", are never looked up as
            // recordings. For "prg.42.7" the stored recordings dictionary decides, and a missing
            // dictionary yields null, which also fails the != true test.
            if (asset.Id.Split('.').Length < 3 || dtos.Find<GetRecordingsDto>(GetRecordingsDto.PrimaryKeyId)?.RecordingsDictionary.TryGetValue(asset.Id, out var recording) != true)
            {
                var known = appDataContainer?.Data.Recordings;
                // Non-programmes, and any asset when there is no app data, return here with their
                // recording fields unchanged.
                if (asset.Type != "prg" || known?.RecordingsList == null)
                    return;
                // Matches on OriginEntityId, not on the asset id. When several recordings share
                // the programme, the last one in the list wins.
                var programRecording = known.RecordingsList.LastOrDefault(r => r.ProgramId == asset.OriginEntityId);
                Dordenor.Video.Pvr.Messages.GetRecordingOrdersResponse.RecordingOrderResult order = null;
                // A null SeriesId is looked up as "", and order stays null when no series order is
                // found.
                known.RecordingsOrders?.TryGetValue(asset.SeriesId ?? "", out order);
                asset.RecordingId = programRecording?.RecordingId ?? 0;
                // The series order's id takes precedence over the programme recording's own order
                // id.
                asset.RecordingOrderId = order?.RecordingOrderId ?? programRecording?.RecordingOrderId;
                asset.IsRecorded = programRecording?.Status == Dordenor.Video.Pvr.Messages.RecordingStatus.Recorded;
                asset.IsScheduled = programRecording?.Status == Dordenor.Video.Pvr.Messages.RecordingStatus.Scheduled;
                // The series counts as scheduled whenever an order exists for it, whatever the
                // recording's status.
                asset.IsSeriesScheduled = order != null;
                return;
            }
            // A recording found in the stored dictionary supplies every recording field directly.
            asset.RecordingId = recording.RecordingId;
            asset.RecordingOrderId = recording.RecordingOrderId;
            asset.IsRecorded = recording.Status == RecordingStatus.Recorded;
            asset.IsScheduled = recording.Status == RecordingStatus.Scheduled;
            asset.IsSeriesScheduled = recording.RecordingOrderId != null;
        }

        /// <summary>Where a title resumes and its bar: the stored continue-watching entry under its id (none: from the start).</summary>
        private void MapProgress(AssetLiveData asset)
        {
            using var dtos = tilesDtoDb.GetRealm();
            ContinueResult progress = null;
            // With no stored entry, or no stored dictionary, progress stays null.
            dtos.Find<GetContinueContentsDto>(GetContinueContentsDto.PrimaryKeyId)?.ContinueDictionary.TryGetValue(asset.Id, out progress);
            // A title with no entry starts at zero, counts as not watched and gets a zero percent
            // bar.
            asset.StartPosition = progress?.ProgressSeconds ?? 0;
            asset.HasBeenWatched = progress?.IsWatched ?? false;
            // The stored percent is scaled by 100 for the progress bar.
            asset.ContinueWatchingProgressPercent = (progress?.ProgressPercent ?? 0) / 100;
        }

        /// <summary>The tile's data as the cells show it; a fingerprint that did not change leaves the asset as it is.</summary>
        private void Map(RealmObject tile, AssetLiveData asset)
        {
            var dto = (IBaseTileDto)tile;
            // The skip needs a non-empty fingerprint equal to the stored one and a title already
            // mapped. A tile without a fingerprint is always mapped again.
            if (!string.IsNullOrEmpty(dto.Fingerprint) && asset.Fingerprint == dto.Fingerprint && asset.Title != null)
                return;

            // When the tile has no type, TilesDtoRepository.TypeOfId works it out from the id.
            asset.Type = dto.Type ?? TilesDtoRepository.TypeOfId(dto.Id);
            asset.Codename = dto.Codename;
            asset.OriginEntityId = dto.OriginEntityId;
            asset.Fingerprint = dto.Fingerprint;
            // Images and categories are gathered per tile kind and applied after the switch. A
            // tile matching no case leaves both null and skips those steps.
            var images = new TileImages();
            IList<TileCategory> categories = null;
            switch (tile)
            {
                case VellaTixVodTileDto vod:
                    MapMedia(vod, asset);
                    // One VOD tile class covers both kinds, and IsEpisode picks Episode or Vod.
                    asset.AssetType = vod.IsEpisode ? AssetType.Episode : AssetType.Vod;
                    asset.SubTitle = vod.Subtitle;
                    asset.DurationSeconds = vod.DurationSeconds ?? 0;
                    asset.PublishDate = vod.PublishDate;
                    asset.PremiereDate = vod.PremiereDate;
                    asset.EpisodeNumber = vod.EpisodeNumber;
                    asset.SeasonNumber = vod.Season?.SeasonNumber;
                    asset.IsAllowedInRegion = IsRegionAllowed(vod.IsRegionRestrictionEnabled, vod.RegionRestrictions);
                    images.Images = vod.Images;
                    categories = vod.Categories;
                    break;
                case SeriesTileDto series:
                    MapMedia(series, asset);
                    asset.AssetType = AssetType.Series;
                    asset.IsAllowedInRegion = IsRegionAllowed(series.IsRegionRestrictionEnabled, series.RegionRestrictions);
                    images.Images = series.Images;
                    categories = series.Categories;
                    break;
                case SeasonTileDto season:
                    MapMedia(season, asset);
                    // Seasons get the Series asset type too.
                    asset.AssetType = AssetType.Series;
                    images.Images = season.Images;
                    categories = season.Categories;
                    break;
                case VellaTixProgramTileDto program:
                    asset.Title = program.Title;
                    asset.SubTitle = program.Subtitle;
                    asset.Description = program.Description;
                    asset.TinyDescription = program.TinyDescription ?? program.ShortDescription;
                    asset.AgeRating = program.AgeRating;
                    asset.IsStreamAvailable = program.HasPlayableStream;
                    asset.Start = program.Start;
                    asset.Stop = program.Stop;
                    // Without a stated duration, Stop minus Start is used: 20:00 to 21:30 gives
                    // 5400 seconds.
                    asset.DurationSeconds = program.DurationSeconds ?? (int)(program.Stop - program.Start).TotalSeconds;
                    asset.SeriesId = program.SeriesId;
                    // Season and episode numbers arrive as strings on programme tiles. A value
                    // that is not an integer becomes null.
                    asset.SeasonNumber = int.TryParse(program.SeasonNumber, out var seasonNumber) ? seasonNumber : (int?)null;
                    asset.EpisodeNumber = int.TryParse(program.EpisodeNumber, out var episodeNumber) ? episodeNumber : (int?)null;
                    asset.IsCatchupEnabled = program.IsCatchupEnabled;
                    asset.IsNpvrEnabled = program.IsNpvrEnabled;
                    asset.IsSeriesRecordingEnabled = program.IsSeriesRecordingEnabled;
                    asset.IsLocalPvrEnabled = program.IsLocalPvrEnabled;
                    asset.IsBlackouted = program.IsBlackouted;
                    asset.IsAllowedInRegion = IsRegionAllowed(program.IsRegionRestrictionEnabled, program.RegionRestrictions);
                    // The channel data comes from the programme's own channel, and the icon shows
                    // only when that channel has a logo URL.
                    asset.ChannelLiveData = new ChannelLiveData(program.TileChannel);
                    asset.IsChannelIconVisible = !string.IsNullOrEmpty(asset.ChannelLiveData.LogoUrl);
                    images.Images = program.Images;
                    categories = program.Categories;
                    break;
                case VellaTixChannelTileDto channel:
                    asset.AssetType = AssetType.Channel;
                    asset.Title = channel.Title;
                    asset.IsCatchupEnabled = channel.IsCatchupEnabled;
                    asset.IsNpvrEnabled = channel.IsNpvrEnabled;
                    asset.IsLocalPvrEnabled = channel.IsLocalPvrEnabled;
                    asset.IsBlackouted = channel.IsBlackouted;
                    asset.PublishDate = channel.PublishDate;
                    // The channel logo is the main image found by metadataService among the
                    // "logo", "logo-light" and "logo-dark" roles.
                    asset.ChannelLiveData = new ChannelLiveData(channel, metadataService.GetMainImage(channel.Images, "logo", "logo-light", "logo-dark"), "logo-light", "logo-dark");
                    asset.IsChannelIconVisible = !string.IsNullOrEmpty(asset.ChannelLiveData.LogoUrl);
                    images.Images = channel.Images;
                    categories = channel.Categories;
                    break;
                case CollectionTileDto collection:
                    asset.Title = collection.Title;
                    asset.Description = collection.Description;
                    asset.TinyDescription = collection.TinyDescription ?? collection.ShortDescription;
                    asset.AgeRating = collection.AgeRating;
                    images.Images = collection.Images;
                    categories = collection.Categories;
                    break;
            }

            // Only media tiles carry purchase options and guest settings, so other kinds keep the
            // free access fields they had.
            if (tile is IMediaContentTileDto media)
                MapFreeAccess(media, asset);

            // For programmes the time decides the AssetType and replaces any type set in the
            // switch.
            if (asset.Type == "prg")
            {
                var now = serverTime.Now;
                // Stop at or before now is past, so a programme ending exactly now is past. With
                // Start 20:00, Stop 21:00 and now 20:15 it is live, and the progress below is 900
                // / 3600 = 0.25.
                asset.AssetType = asset.Stop <= now ? AssetType.EpgPast : asset.Start <= now ? AssetType.EpgLive : AssetType.EpgFuture;
                asset.IsCurrent = asset.AssetType == AssetType.EpgLive;
                // The Stop > Start test keeps a zero-length programme from dividing by zero.
                asset.ProgressNormalized = asset.IsCurrent && asset.Stop > asset.Start
                    ? (now - asset.Start).TotalSeconds / (asset.Stop - asset.Start).TotalSeconds
                    : 0;
                // Times are shown in the device's local time, formatted as HH:mm.
                asset.StartTime = asset.Start.ToLocalTime().ToString("HH:mm");
                asset.AssetTime = $"{asset.Start.ToLocalTime():HH:mm} - {asset.Stop.ToLocalTime():HH:mm}";
            }

            // Without categories, the genre, age rating text and category images keep their
            // earlier values.
            if (categories != null)
            {
                asset.Genre = metadataService.GetGenre(categories, true);
                asset.AgeRatingDescription = metadataService.GetAgeRatingDescription(categories);
                imagesMapper.MapCategoryImages(new Categorized { Categories = categories }, asset);
            }

            // Every asset gets its tile title. Numbered episodes and all programmes also get the
            // series title and description.
            metadataService.SetTileTitle(asset);
            if (asset.SeasonNumber != null || asset.EpisodeNumber != null || asset.Type == "prg")
                metadataService.SetSeriesTileTitleDescription(asset);
            if (asset.Type == "prg")
                asset.TimeGenreSeasonEpisodeDescription = string.Join(" · ", new[] { asset.AssetTime, asset.GenreWithSeasonEpisode }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // All image mappers run only when the tile has images. Otherwise the asset's earlier
            // image fields stay.
            if (images.Images != null)
            {
                imagesMapper.MapTileImages(images, asset);
                imagesMapper.MapAssetPosterImage(images, asset);
                imagesMapper.MapAssetPhotoImage(images, asset);
                imagesMapper.MapCoverTileImages(images, asset);
                imagesMapper.MapAssetTitleLogoUrl(images, asset);
                imagesMapper.MapImageDescription(images, asset);
                imagesMapper.MapPhotoGalleryImages(images, asset);
            }
        }

        /// <summary>
        /// Free to watch: this platform's purchase option gives free access and sells no product; a
        /// guest may play it where the tile allows guests on this platform.
        /// </summary>
        private void MapFreeAccess(IMediaContentTileDto media, AssetLiveData asset)
        {
            // The first purchase option whose platform codename matches this device. There is none
            // when the tile has no options for it.
            var option = media.PurchaseOptions?.FirstOrDefault(o => o.PlatformCodename == devicePlatform.PlatformCodename);
            // Free only when that option's access type is Free and it lists no products. With no
            // matching option this is false.
            asset.IsFreeAccess = option?.FreeAccessType == FreeAccessType.Free && option.Products.Count == 0;
            // Only tiles that carry guest settings can allow a guest, and they need an enabled
            // entry for this device's platform.
            asset.GuestCanPlay = (media as IGuestCanPlayTile)?.GuestCanPlay?.Any(g => g.PlatformCodename == devicePlatform.PlatformCodename && g.IsEnabled) == true;
        }

        /// <summary>
        /// An unrestricted tile is always allowed. The region manager is asked only when the
        /// restriction is enabled.
        /// </summary>
        private bool IsRegionAllowed(bool isRestricted, IList<TileRegionRestriction> restrictions) =>
            !isRestricted || regionManager.IsRegionAllowed(restrictions);

        private static void MapMedia(IMediaContentTileDto media, AssetLiveData asset)
        {
            asset.Title = media.Title;
            asset.Description = media.Description;
            asset.TinyDescription = media.TinyDescription ?? media.ShortDescription;
            asset.AgeRating = media.AgeRating;
            asset.IsAdultContent = media.IsAdultContent;
            asset.IsStreamAvailable = media.HasPlayableStream;
            asset.HasAudioDescription = media.HasAudioDescription;
            asset.HasSignLanguage = media.HasSignLanguage;
            asset.HasSubtitles = media.HasSubtitles;
        }

        public NowOnTvItemsLiveData CreateNowOnTvItemsLiveData(Realm liveDataRealm)
        {
            // One shared object under a fixed key. It is added in its own write transaction the
            // first time and found afterwards.
            var items = liveDataRealm.Find<NowOnTvItemsLiveData>(NowOnTvItemsLiveData.PrimaryKeyId);
            if (items == null)
                liveDataRealm.Write(() => items = liveDataRealm.Add(new NowOnTvItemsLiveData()));
            return items;
        }

        public ListOfListsCarouselLiveData CreateCarouselsLiveData(SectionContent sectionContent)
        {
            // A section without a template is shown as a Medium row of photos.
            var template = sectionContent.SectionTemplate ?? new SectionTemplate { Size = TemplateSizeEnum.Medium, ImageRole = ImageRoleEnum.Photo };
            var carousel = new ListOfListsCarouselLiveData
            {
                SectionType = sectionContent.SectionType,
                HeaderText = sectionContent.PortalName ?? template.Name,
                PortalName = sectionContent.PortalName,
                SectionTemplate = template,
                SectionContentCodename = sectionContent.SectionContentCodename,
                SectionId = sectionContent.SectionContentCodename,
                SlotCodename = sectionContent.SlotCodename,
                ToplistCodename = sectionContent.ToplistCodename,
                Cms = sectionContent.Cms,
                AllItemsCount = sectionContent.Pagination?.TotalItems ?? sectionContent.TilesIds?.Count ?? 0,
                AlgorithmParameters = AlgorithmParametersOf(sectionContent.AlgorithmParameters),
            };
            // The key is set after the object is built because it reads the carousel's SectionType
            // and template.
            carousel.TemplateSelectorKey = TemplateSelectorKeyOf(carousel);
            // The arrow shows where NavigateFromCarouselCommand leads somewhere: the Now on TV page,
            // the recordings, a collection or category, or the section's own page (not for banners or one channel).
            carousel.IsSubheaderArrowVisible = sectionContent.SectionType switch
            {
                SectionType.Slot => false,
                SectionType.NowOnTvChannel => false,
                _ => true,
            };
            var size = TileSizeOf(template);
            carousel.TileWidth = size.Width;
            carousel.TileHeight = size.Height;
            return carousel;
        }

        private static AlgorithmParameters AlgorithmParametersOf(IDictionary<string, object> parameters)
        {
            if (parameters == null)
                return null;
            // Missing keys leave null. Found values are turned into text with ToString.
            parameters.TryGetValue("CategoryCodename", out var category);
            parameters.TryGetValue("CollectionCodename", out var collection);
            return new AlgorithmParameters { CategoryCodename = category?.ToString(), CollectionCodename = collection?.ToString() };
        }

        /// <summary>The key of ListOfListTemplateSelector: the row template of the section's kind, template role and size.</summary>
        public static string TemplateSelectorKeyOf(ListOfListsCarouselLiveData carousel)
        {
            // These section kinds choose their row template whatever their section template says.
            switch (carousel.SectionType)
            {
                case SectionType.NowOnTv:
                    return "CarouselNowOnTv";
                case SectionType.MyRecordings:
                case SectionType.MyRecordedRecordings:
                case SectionType.MyScheduledRecordings:
                    return "CarouselRecordings";
            }
            var template = carousel.SectionTemplate;
            // A Now on TV template picks the Now on TV row even for other section kinds.
            if (template?.Type == TemplateTypeEnum.NowOnTv)
                return "CarouselNowOnTv";
            var role = template?.ImageRole switch
            {
                ImageRoleEnum.Poster or ImageRoleEnum.Tall => "Poster",
                ImageRoleEnum.Mix or ImageRoleEnum.SplitWideAndTall => "Mix",
                _ => "Photo",
            };
            var size = template?.Size switch
            {
                TemplateSizeEnum.Small or TemplateSizeEnum.Xsmall_40pxTitle => "Small",
                TemplateSizeEnum.Large => "Large",
                TemplateSizeEnum.XLarge => "XLarge",
                _ => "Medium",
            };
            // Tall with Large gives "CarouselAssetPosterLarge". With no template it is
            // "CarouselAssetPhotoMedium".
            return "CarouselAsset" + role + size;
        }

        /// <summary>Tile sizes of the carousel templates: widths by size, heights by the image's proportion (16:9 photo, 2:3 poster).</summary>
        private static (double Width, double Height) TileSizeOf(SectionTemplate template)
        {
            // The base width comes from the template size; sizes not listed get 160.
            double width = template.Size switch
            {
                TemplateSizeEnum.Xsmall_40pxTitle => 96,
                TemplateSizeEnum.Small => 120,
                TemplateSizeEnum.Large => 200,
                TemplateSizeEnum.XLarge => 280,
                _ => 160,
            };
            var poster = template.ImageRole == ImageRoleEnum.Poster || template.ImageRole == ImageRoleEnum.Tall;
            // Poster tiles are three quarters as wide as photo tiles of the same size.
            if (poster)
                width = Math.Round(width * 0.75);
            // A Large poster is 150 wide and 225 high. A Large photo is 200 wide, and 112.5 rounds
            // half to even to 112 high. A Medium photo is 160 by 90.
            return (width, poster ? Math.Round(width * 3 / 2) : Math.Round(width * 9 / 16));
        }

        public void FillNowOnTvRecommendations(IList<BaseTileArgs> recommendationTileArgs, NowOnTvPageLiveData nowOnTvPage, NowOnTvItemsLiveData nowOnTvItemsLiveData)
        {
            if (recommendationTileArgs == null || recommendationTileArgs.Count == 0)
                return;
            using var realm = liveDataDb.GetRealm();
            // Only recommendations already present as live data assets are shown, in the given
            // order. Ids without an asset are dropped.
            var recommended = recommendationTileArgs.Select(a => realm.Find<AssetLiveData>(a.Id)).Where(a => a != null).ToList();
            if (recommended.Count == 0)
                return;
            // A header row, then the row of the recommended tiles (NowOnTvTemplateSelector tells them apart).
            var item = new NowOnTvPageLiveData.PageItem();
            foreach (var asset in recommended)
                item.CarouselItems.Add(asset);
            // Both rows go in at index 0, so the header inserted second ends up above the tiles
            // row.
            nowOnTvPage.Items.Insert(0, item);
            nowOnTvPage.Items.Insert(0, new NowOnTvPageLiveData.PageItem { HeaderText = "Recommended" });
        }

        /// <summary>
        /// The page lists one item per channel with its programme now, the favourite channels
        /// first in the order of the favourites list, then the others in the channels' order.
        /// </summary>
        public void FillNowOnTvWithFavoritesSorting(PlaylistMediaContentDto favoritesDto, NowOnTvPageLiveData nowOnTvPage, NowOnTvItemsLiveData nowOnTvPrograms)
        {
            // The favourites order is the order of the playlist dictionary's keys. With no
            // playlist nothing is a favourite.
            var favourites = favoritesDto?.PlaylistDictionary.Keys.ToList() ?? new List<string>();
            // A channel's position among the favourites by codename; a channel that is not a
            // favourite gets int.MaxValue.
            int Rank(AssetLiveData program)
            {
                var index = favourites.IndexOf(program.ChannelLiveData?.Codename ?? string.Empty);
                return index < 0 ? int.MaxValue : index;
            }

            // The original position breaks ties, so non-favourites keep the channels' order. Items
            // [A, B, C] with favourites [C, A] give C, A, B.
            var ordered = nowOnTvPrograms.Items
                .Select((program, position) => (program, position))
                .OrderBy(p => Rank(p.program)).ThenBy(p => p.position)
                .Select(p => p.program).ToList();
            // The page's items are rebuilt from scratch on every call, which drops any rows added
            // before.
            nowOnTvPage.Items.Clear();
            foreach (var program in ordered)
            {
                program.IsFavorite = Rank(program) != int.MaxValue;
                nowOnTvPage.Items.Add(new NowOnTvPageLiveData.PageItem { Program = program });
            }
        }

        public void CreateSeriesDetails(GetSeriesDetailsDto seriesDetailsDto, AssetLiveData asset, IDictionary<string, AssetLiveData> assetsLiveDataDict)
        {
            // Reuses an existing details object, so pages bound to it follow the new groups.
            var details = asset.SeriesDetailsLiveData ?? new SeriesDetailsLiveData();
            details.Series = asset;
            details.SelectedSeasonId = seriesDetailsDto.SelectedSeasonId;
            details.EpisodeGroups.Clear();
            foreach (var group in seriesDetailsDto.EpisodeGroups)
            {
                var groupLiveData = new EpisodeGroupLiveData { Title = group.Title, IsSelected = group.IsSelected };
                foreach (var episode in group.Episodes)
                {
                    // Episodes with no live data asset in the dictionary are left out of their
                    // group.
                    if (!assetsLiveDataDict.TryGetValue(episode.Id, out var episodeAsset))
                        continue;
                    episodeAsset.HasBeenWatched = episode.IsWatched;
                    // The episode's own watched state and percent from the series answer replace
                    // the values MapProgress set.
                    episodeAsset.ContinueWatchingProgressPercent = (episode.ProgressPercent ?? 0) / 100;
                    // The episode list's line: "2. Old Nets" (the number, when there is one, and the title with its subtitle).
                    episodeAsset.EpisodeWithTitleAndSubtitle = episode.EpisodeNumber != null ? $"{episode.EpisodeNumber}. {episodeAsset.TitleWithSubtitle}" : episodeAsset.TitleWithSubtitle;
                    groupLiveData.Episodes.Add(episodeAsset);
                }
                // A group is a season only when at least one of its episodes has a season number,
                // and the first one found is used.
                groupLiveData.SeasonNumber = group.Episodes.Select(e => e.SeasonNumber).FirstOrDefault(n => n != null);
                groupLiveData.IsSeason = groupLiveData.SeasonNumber != null;
                // Null episode numbers are ignored, and the result is null when no episode in the
                // group has a number.
                groupLiveData.FirstEpisodeNumber = group.Episodes.Select(e => e.EpisodeNumber).Where(n => n != null).DefaultIfEmpty().Min();
                groupLiveData.LastEpisodeNumber = group.Episodes.Select(e => e.EpisodeNumber).Where(n => n != null).DefaultIfEmpty().Max();
                details.EpisodeGroups.Add(groupLiveData);
            }
            // The requested episode when its asset exists, else the first episode of the first
            // group that has one. It is null when no group has episodes.
            details.EpisodeToPlay = seriesDetailsDto.EpisodeIdToPlay != null && assetsLiveDataDict.TryGetValue(seriesDetailsDto.EpisodeIdToPlay, out var toPlay)
                ? toPlay
                : details.EpisodeGroups.SelectMany(g => g.Episodes).FirstOrDefault();
            asset.SeriesDetailsLiveData = details;
        }

        /// <summary>
        /// Wraps a tile's image list in the shape the image mappers take.
        /// </summary>
        private class TileImages : ITileImagesDto
        {
            public IList<TileImage> Images { get; set; }
        }

        /// <summary>
        /// Wraps a tile's categories in the shape MapCategoryImages takes.
        /// </summary>
        private class Categorized : ICategorizedTile
        {
            public IList<TileCategory> Categories { get; set; }
        }
    }
}
