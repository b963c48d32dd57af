/*
 * Refreshes the live data realm that the UI reads, one page or row at a time. Each sync runs in
 * the same order: a DTO repository or API service fetches data into the tiles realm, the stored
 * DTOs are read back, and a factory writes live data objects inside liveDataDb.Write. Permissions,
 * where asked for, come last because they look up the assets just written. A list of lists is
 * loaded in two steps. SyncListOfListAsync replaces the carousels with page 1 and stores a
 * PaginationModel, and IncrementalLoadListOfListsAsync relies on that model to append the
 * following pages. Both steps use SectionsPageLimit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    /// <summary>
    /// Each sync asks the backend through the DTO repositories (which keep the answers in the
    /// tiles realm) and has the factory write what came back into the live data realm. A call that
    /// fails is reported by the response handler and leaves the live data as it was.
    /// </summary>
    public class LiveDataRepository : ILiveDataRepository
    {
        private readonly ILiveDataDb liveDataDb;
        private readonly ITilesDtoDb tilesDtoDb;
        private readonly ILiveDataFactory liveDataFactory;
        private readonly IBannersLiveDataFactory bannersLiveDataFactory;
        private readonly ITilesDtoRepository tilesDtoRepository;
        private readonly IEpgDtoRepository epgDtoRepository;
        private readonly IPlaylistDtoRepository playlistDtoRepository;
        private readonly IBannersService bannersService;
        private readonly IPageApiService pageApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITokenManager tokenManager;
        private readonly IServerTime serverTime;
        private readonly IStringsService stringsService;
        /// <summary>
        /// Optional; when it is null, WritePermissionsAsync returns at once and assets keep
        /// whatever permission fields they already had.
        /// </summary>
        private readonly IPermissionService permissionService;

        public LiveDataRepository(ILiveDataDb liveDataDb, ITilesDtoDb tilesDtoDb, ILiveDataFactory liveDataFactory, IBannersLiveDataFactory bannersLiveDataFactory,
            ITilesDtoRepository tilesDtoRepository, IEpgDtoRepository epgDtoRepository, IPlaylistDtoRepository playlistDtoRepository,
            IBannersService bannersService, IPageApiService pageApiService, IResponseHandler responseHandler, ITokenManager tokenManager, IServerTime serverTime, IStringsService stringsService,
            IPermissionService permissionService = null)
        {
            this.liveDataDb = liveDataDb;
            this.tilesDtoDb = tilesDtoDb;
            this.liveDataFactory = liveDataFactory;
            this.bannersLiveDataFactory = bannersLiveDataFactory;
            this.tilesDtoRepository = tilesDtoRepository;
            this.epgDtoRepository = epgDtoRepository;
            this.playlistDtoRepository = playlistDtoRepository;
            this.bannersService = bannersService;
            this.pageApiService = pageApiService;
            this.responseHandler = responseHandler;
            this.tokenManager = tokenManager;
            this.serverTime = serverTime;
            this.stringsService = stringsService;
            this.permissionService = permissionService;
        }

        /// <summary>How many sections one page of a list of lists asks for.</summary>
        public int SectionsPageLimit { get; set; } = CalleLinConstants.Pagination.DefaultLimit;

        public async Task SyncAssetsAsync(IEnumerable<BaseTileArgs> args, CancellationToken cancellationToken = default)
        {
            // Null entries and entries without an Id are dropped before any request. For example,
            // [null, {Id=""}, {Id="a"}] leaves only "a". A null or fully filtered list returns
            // without calling the backend.
            var list = args?.Where(a => a != null && !string.IsNullOrEmpty(a.Id)).ToList();
            if (list == null || list.Count == 0)
                return;
            // The tiles must be in the tiles realm before WriteAssets reads them back, so the
            // write waits for this call.
            await tilesDtoRepository.SyncTilesAsync(list, true, cancellationToken).ConfigureAwait(false);
            WriteAssets(list);
        }

        /// <summary>The stored tiles of the arguments into the live data.</summary>
        private void WriteAssets(IList<BaseTileArgs> args)
        {
            // The pair owns the realm that the found tiles belong to. It stays open until the
            // method ends, so the factory can still read the objects.
            using var pair = tilesDtoRepository.FindTilesFromDb(args);
            liveDataFactory.CreateAssetsLiveData(pair.Item);
        }

        public async Task<IList<BaseTileArgs>> SyncFilterTilesAsync(FilterTilesV2Args args, PaginationModel paginationModel)
        {
            // When no id comes back, the empty list is returned and paginationModel is left
            // untouched.
            var id = await tilesDtoRepository.SyncFilterTilesAsync(args).ConfigureAwait(false);
            IList<BaseTileArgs> result = new List<BaseTileArgs>();
            if (id == null)
                return result;
            using (var realm = tilesDtoDb.GetRealm())
            {
                var dto = realm.Find<FilterTilesDto>(id);
                // The tile args are copied out as plain objects because the realm is closed before
                // SyncAssetsAsync runs. A missing DTO leaves the empty result.
                result = dto?.Tiles.Select(t => new BaseTileArgs(t.Id, t.Type)).ToList() ?? result;
                paginationModel?.Update(dto?.Pagination);
            }
            // SyncAssetsAsync skips tiles without an id, but the returned list still contains them
            // as the answer listed them.
            await SyncAssetsAsync(result).ConfigureAwait(false);
            return result;
        }

        public async Task<IList<BaseTileArgs>> SyncToplistTilesAsync(string toplistCodename)
        {
            // The returned args go to SyncAssetsAsync, which tolerates a null list. They are
            // handed back to the caller unfiltered.
            var args = await tilesDtoRepository.DownloadRecommendationTileIdsAsync(null, toplistCodename).ConfigureAwait(false);
            await SyncAssetsAsync(args).ConfigureAwait(false);
            return args;
        }

        public async Task SyncSeriesDetailsAsync(string assetId, bool forceUpdate = false)
        {
            var episodes = await tilesDtoRepository.GetSeriesDetailsDtoAsync(assetId, forceUpdate).ConfigureAwait(false);
            // The series itself is put in front of its episodes so that one sync writes both. Its
            // type is taken from TilesDtoRepository.TypeOfId.
            await SyncAssetsAsync(episodes.Prepend(new BaseTileArgs(assetId, TilesDtoRepository.TypeOfId(assetId)))).ConfigureAwait(false);

            // The seasons and their episodes, as the series page shows them.
            using var dtos = tilesDtoDb.GetRealm();
            // This tiles realm stays open through the write below, so the factory can walk the
            // DTO's episode groups.
            var details = dtos.Find<GetSeriesDetailsDto>(assetId);
            if (details == null)
                return;
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                var asset = realm.Find<AssetLiveData>(assetId);
                // If the series asset was never written, for example because its sync failed, the
                // stored details are left unchanged.
                if (asset == null)
                    return;
                // Episodes without live data are dropped. Grouping by id keeps the first copy of
                // an episode that appears in more than one group, so ToDictionary does not throw.
                // For example, groups [e1,e2] and [e2,e3] give the keys e1, e2 and e3.
                var episodesLiveData = details.EpisodeGroups.SelectMany(g => g.Episodes).Select(e => realm.Find<AssetLiveData>(e.Id))
                    .Where(e => e != null).GroupBy(e => e.Id).ToDictionary(g => g.Key, g => g.First());
                liveDataFactory.CreateSeriesDetails(details, asset, episodesLiveData);
            });
        }

        public async Task<IList<BaseTileArgs>> SyncProgramsByChannelsAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, IList<string> channelsCodenames, int? programsLimit = null, CancellationToken cancellationToken = default)
        {
            var args = await epgDtoRepository.GetProgramsByChannelsAsync(timeFrom, timeTo, channelsCodenames, programsLimit, cancellationToken).ConfigureAwait(false);
            // Assets are written before permissions because WritePermissionsAsync skips ids that
            // have no AssetLiveData yet.
            WriteAssets(args);
            await WritePermissionsAsync(args).ConfigureAwait(false);
            return args;
        }

        public async Task<IList<string>> SyncChannelsAsync(bool? hasPlayableStream, CancellationToken cancellationToken = default)
        {
            await epgDtoRepository.SyncChannelsAsync(hasPlayableStream, cancellationToken).ConfigureAwait(false);
            // Reads back the channels the sync just stored, filtered the same way by
            // hasPlayableStream. The ids are copied out before the pair is disposed at the end of
            // the method.
            using var pair = epgDtoRepository.GetChannels(false, hasPlayableStream);
            liveDataFactory.CreateAssetsLiveData(pair.Item.OfType<RealmObject>());
            return pair.Item.Select(c => c.Id).ToList();
        }

        /// <summary>
        /// The Now on TV page: each channel with its programme now, the favourite channels first
        /// (the favourites list is asked for only with a signed-in user).
        /// </summary>
        public async Task SyncNowOnTvPageAsync()
        {
            await SyncNowOnTvItemsAsync().ConfigureAwait(false);
            // Without a token, the favourites list stored earlier is used. Its Item may be null if
            // it was never stored, and it is passed to the factory as it is.
            if (!string.IsNullOrEmpty(tokenManager.Token))
                await playlistDtoRepository.SyncContentListAsync(PlaylistType.Favorites).ConfigureAwait(false);

            using var favourites = playlistDtoRepository.GetContentListDto(PlaylistType.Favorites);
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                // The page and items objects are singletons under fixed primary keys and are
                // created the first time they are needed.
                var page = realm.Find<NowOnTvPageLiveData>(NowOnTvPageLiveData.PrimaryKeyId) ?? realm.Add(new NowOnTvPageLiveData());
                var items = realm.Find<NowOnTvItemsLiveData>(NowOnTvItemsLiveData.PrimaryKeyId) ?? realm.Add(new NowOnTvItemsLiveData());
                liveDataFactory.FillNowOnTvWithFavoritesSorting(favourites.Item, page, items);
            });
        }

        /// <summary>
        /// Fills the Now on TV items: the programme on air on each channel of the Now on TV
        /// answer, in the answer's channel order.
        /// </summary>
        private async Task SyncNowOnTvItemsAsync()
        {
            await epgDtoRepository.SyncFilterNowOnTvTilesAsync().ConfigureAwait(false);
            // The programme on air is chosen against serverTime.Now, so the choice follows the
            // server's clock.
            var now = serverTime.Now;
            var programs = new List<BaseTileArgs>();
            var nextPrograms = new Dictionary<string, BaseTileArgs>();
            using (var dtoRealm = tilesDtoDb.GetRealm())
            {
                // A missing Now on TV answer gives no channels, and the items list is later
                // cleared to empty.
                var channels = dtoRealm.Find<FilterChannelTilesDto>(EpgDtoRepository.NowOnTvKey)?.BaseChannels.ToList() ?? new List<BaseTileDto>();
                foreach (var channel in channels)
                {
                    // Each channel's programmes are stored under NowOnTvKey + "." + the channel's
                    // codename.
                    var list = dtoRealm.Find<FilterProgramDtoResult>(EpgDtoRepository.NowOnTvKey + "." + channel.Codename)?.BasePrograms;
                    // The interval is half open. With programmes 10:00–11:00 and 11:00–12:00,
                    // 10:30 picks the first and 11:00 picks the second. When no programme covers
                    // now, for example at 09:00, the first in the list is used.
                    var current = list?.FirstOrDefault(p => p.From <= now && now < p.To) ?? list?.FirstOrDefault();
                    if (current == null)
                        continue;
                    // A missing type defaults to "prg".
                    programs.Add(new BaseTileArgs(current.Id, current.Type ?? "prg"));
                    // The next programme is the first in list order that starts at or after the
                    // current one ends, so gaps are allowed. It is keyed by the current
                    // programme's id.
                    var next = list.FirstOrDefault(p => p.From >= current.To);
                    if (next != null)
                        nextPrograms[current.Id] = new BaseTileArgs(next.Id, next.Type ?? "prg");
                }
            }

            // Next programmes are written too, because their titles are read below. Permissions
            // are checked only for the programmes on air.
            WriteAssets(programs.Concat(nextPrograms.Values).ToList());
            await WritePermissionsAsync(programs).ConfigureAwait(false);
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                // The items object is cleared and refilled so its order follows the channel order
                // of the answer. Programmes that have no live data are skipped.
                var items = liveDataFactory.CreateNowOnTvItemsLiveData(realm);
                items.Items.Clear();
                foreach (var program in programs.Select(p => realm.Find<AssetLiveData>(p.Id)).Where(p => p != null))
                {
                    var next = nextPrograms.TryGetValue(program.Id, out var nextArgs) ? realm.Find<AssetLiveData>(nextArgs.Id) : null;
                    program.NextAssetId = next?.Id;
                    // Both fields are set to null when there is no next programme, so a value from
                    // an earlier sync does not linger. The prefix is the localised "sdk.next"
                    // string.
                    program.TitleOfNextWithNextPrefix = next == null ? null : $"{stringsService.Format("sdk.next")} {next.Title}";
                    items.Items.Add(program);
                }
            });
        }

        /// <summary>
        /// The user's rights to each asset (the channel's package for a programme), kept on the
        /// asset where a row's Play reads them.
        /// </summary>
        private async Task WritePermissionsAsync(IEnumerable<BaseTileArgs> args)
        {
            if (permissionService == null)
                return;
            foreach (var id in args.Select(a => a.Id))
            {
                PermissionResponse permission;
                // The asset is checked while its realm is still open. The update below finds it
                // again by id in its own write.
                using (var pair = liveDataDb.Find<AssetLiveData>(id))
                {
                    if (pair.Item == null)
                        continue;
                    permission = await permissionService.CheckUserPermissionAsync(pair.Item).ConfigureAwait(false);
                }
                // A null answer leaves the asset's permission fields as they were.
                if (permission == null)
                    continue;
                liveDataDb.Update<AssetLiveData>(id, asset =>
                {
                    asset.CanPlay = permission.CanPlay;
                    asset.IsAllowedInPackage = permission.IsAllowedInPackage;
                    // Play is shown only when the service allows it and the asset is not already
                    // being watched.
                    asset.IsPlayVisible = permission.IsPlayAvailable && !asset.IsBeingWatched;
                });
            }
        }

        public async Task SyncListOfListAsync(string listOfListsCodename, CancellationToken cancellationToken = default)
        {
            // Always starts from page 1. Null sections mean the response handler did not accept
            // the answer. In that case carousels stay null, the existing carousels and pagination
            // are kept, and IsLoading is still cleared.
            var (sections, pagination) = await GetSectionsAsync(listOfListsCodename, 1, cancellationToken).ConfigureAwait(false);
            var carousels = sections == null ? null : await CreateCarouselsAsync(sections, cancellationToken).ConfigureAwait(false);
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                // The list of lists is created when missing, so IsLoading can be cleared even when
                // the first request fails.
                var liveData = realm.Find<ListOfListsLiveData>(listOfListsCodename) ?? realm.Add(liveDataFactory.CreateListOfLists(listOfListsCodename));
                if (carousels != null)
                {
                    liveData.CarouselsLiveData.Clear();
                    foreach (var carousel in carousels)
                        liveData.CarouselsLiveData.Add(carousel);
                    var paginationModel = new PaginationModel(SectionsPageLimit);
                    // A missing pagination is stored as one page in total, so a later incremental
                    // load sees nothing more to fetch.
                    paginationModel.Update(pagination ?? new PaginationResult { TotalPages = 1 });
                    liveData.PaginationModel = paginationModel;
                }
                liveData.IsLoading = false;
            });
        }

        public async Task<bool> IncrementalLoadListOfListsAsync(string listOfListsCodename)
        {
            PaginationModel paginationModel;
            using (var pair = liveDataDb.Find<ListOfListsLiveData>(listOfListsCodename))
                paginationModel = pair.Item?.PaginationModel == null ? null : new PaginationModel(pair.Item.PaginationModel);
            // Returns true, with no request, when nothing was stored yet or the current page has
            // already reached the total.
            if (paginationModel == null || paginationModel.CurrentPage >= paginationModel.TotalPages)
                return true;

            var (sections, pagination) = await GetSectionsAsync(listOfListsCodename, paginationModel.NextPage).ConfigureAwait(false);
            // A failed request returns false and leaves the stored model unchanged, so the same
            // page is asked for next time.
            if (sections == null)
                return false;
            var carousels = await CreateCarouselsAsync(sections).ConfigureAwait(false);
            paginationModel.Update(pagination);
            liveDataDb.Write(() =>
            {
                using var realm = liveDataDb.GetRealm();
                var liveData = realm.Find<ListOfListsLiveData>(listOfListsCodename);
                // Carousels from later pages are appended after the ones already shown, never
                // replacing them.
                foreach (var carousel in carousels)
                    liveData.CarouselsLiveData.Add(carousel);
                liveData.PaginationModel = paginationModel;
            });
            // True tells the caller that the last page is loaded and it can stop asking.
            return paginationModel.CurrentPage >= paginationModel.TotalPages;
        }

        private async Task<(IList<SectionContent>, PaginationResult)> GetSectionsAsync(string codename, int page, CancellationToken cancellationToken = default)
        {
            var response = await pageApiService.GetPageContentAsync(new GetPageContentArgs
            {
                PageCodename = codename,
                Page = page,
                Limit = SectionsPageLimit,
            }, cancellationToken).ConfigureAwait(false);
            IList<SectionContent> sections = null;
            PaginationResult pagination = null;
            // The callback runs only for an answer the handler accepts. Otherwise sections stays
            // null, which the callers read as a failure. An accepted answer without sections gives
            // an empty list instead.
            await responseHandler.HandleAsync(response, () =>
            {
                sections = response.ApiResponse.SectionContents ?? new List<SectionContent>();
                pagination = response.ApiResponse.Pagination;
            }).ConfigureAwait(false);
            return (sections, pagination);
        }

        /// <summary>
        /// One carousel per section, filled with the section's tiles: a slot's banners, the
        /// programmes on air for Now on TV, the user's items for continue watching,
        /// favourites and recordings, the listed tiles otherwise. Sections left with nothing to show are left out.
        /// </summary>
        private async Task<IList<ListOfListsCarouselLiveData>> CreateCarouselsAsync(IList<SectionContent> sections, CancellationToken cancellationToken = default)
        {
            var result = new List<ListOfListsCarouselLiveData>();
            // Null sections are skipped.
            foreach (var section in sections.Where(s => s != null))
            {
                var carousel = liveDataFactory.CreateCarouselsLiveData(section);
                IList<string> ids;
                switch (section.SectionType)
                {
                    case SectionType.Slot:
                        // For a slot, SyncBannersAsync also sets the carousel's template key and
                        // tile size.
                        ids = await SyncBannersAsync(section, carousel).ConfigureAwait(false);
                        break;
                    case SectionType.NowOnTv:
                        // A Now on TV row has no items of its own; its content is the
                        // NowOnTvLiveData attached below.
                        await SyncNowOnTvItemsAsync().ConfigureAwait(false);
                        ids = new List<string>();
                        break;
                    case SectionType.ContinueWatching:
                        // The user's progress first, so the row's assets show it and resume there.
                        await tilesDtoRepository.SyncContinueContentsAsync().ConfigureAwait(false);
                        ids = await SyncIdsAsync(section.Items?.Select(i => new BaseTileArgs(i)), cancellationToken).ConfigureAwait(false);
                        break;
                    case SectionType.Favourites:
                        ids = await SyncFavouritesAsync().ConfigureAwait(false);
                        break;
                    case SectionType.MyRecordings:
                    case SectionType.MyRecordedRecordings:
                    case SectionType.MyScheduledRecordings:
                        ids = await SyncRecordingsAsync(section.SectionType, cancellationToken).ConfigureAwait(false);
                        break;
                    default:
                        // Tiles are listed in OrderNumber order, whatever order the answer gave
                        // them in.
                        ids = await SyncIdsAsync(section.TilesIds?.OrderBy(t => t.OrderNumber).Select(t => new BaseTileArgs(t.Id, t.Type)), cancellationToken).ConfigureAwait(false);
                        break;
                }

                using (var realm = liveDataDb.GetRealm())
                {
                    // Ids keep their order, and ids without live data are skipped.
                    foreach (var asset in ids.Select(realm.Find<AssetLiveData>).Where(a => a != null))
                    {
                        // Banner assets keep their own size, because the carousel takes its size
                        // from the first banner.
                        if (section.SectionType != SectionType.Slot)
                        {
                            asset.TileWidth = carousel.TileWidth;
                            asset.TileHeight = carousel.TileHeight;
                        }
                        carousel.Items.Add(asset);
                    }
                    if (section.SectionType == SectionType.NowOnTv)
                        carousel.NowOnTvLiveData = liveDataFactory.CreateNowOnTvItemsLiveData(realm);
                }

                // An empty row is dropped. For example, a favourites section with no signed-in
                // user gives no ids and so no carousel.
                if (carousel.Items.Count > 0 || carousel.NowOnTvLiveData?.Items.Count > 0)
                    result.Add(carousel);
            }
            return result;
        }

        private async Task<IList<string>> SyncIdsAsync(IEnumerable<BaseTileArgs> args, CancellationToken cancellationToken)
        {
            var list = args?.ToList() ?? new List<BaseTileArgs>();
            await SyncAssetsAsync(list, cancellationToken).ConfigureAwait(false);
            return list.Select(a => a.Id).ToList();
        }

        private async Task<IList<string>> SyncFavouritesAsync()
        {
            if (string.IsNullOrEmpty(tokenManager.Token))
                return new List<string>();
            // Always downloads again, so the row reflects the current server list.
            await playlistDtoRepository.SyncContentListAsync(PlaylistType.Favorites, true).ConfigureAwait(false);
            List<BaseTileArgs> args;
            using (var pair = playlistDtoRepository.GetContentListDto(PlaylistType.Favorites))
                args = pair.Item?.PlaylistDictionary.Values.Where(t => t != null).Select(t => new BaseTileArgs(t.Id, t.Type)).ToList() ?? new List<BaseTileArgs>();
            return await SyncIdsAsync(args, default).ConfigureAwait(false);
        }

        /// <summary>The user's network recordings (only the recorded or the scheduled ones where the section says so), as the recordings page reads them.</summary>
        private async Task<IList<string>> SyncRecordingsAsync(SectionType type, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(tokenManager.Token))
                return new List<string>();
            await tilesDtoRepository.SyncRecordingsAsync().ConfigureAwait(false);
            List<BaseTileArgs> args;
            using (var pair = tilesDtoDb.Find<GetRecordingsDto>(GetRecordingsDto.PrimaryKeyId))
                args = pair.Item?.RecordingsDictionary.Values.Where(r => type == SectionType.MyRecordings
                        || r.Status == (type == SectionType.MyRecordedRecordings ? RecordingStatus.Recorded : RecordingStatus.Scheduled))
                    .Select(r => new BaseTileArgs(r)).ToList() ?? new List<BaseTileArgs>();
            return await SyncIdsAsync(args, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>The slot's banners (their content tiles first, so the banners carry their data), in the carousel's banner template.</summary>
        private async Task<IList<string>> SyncBannersAsync(SectionContent section, ListOfListsCarouselLiveData carousel)
        {
            var bannersData = await bannersService.GetBannersAsync(section.SlotCodename).ConfigureAwait(false);
            // Without a slot result, the carousel keeps the factory's defaults and shows nothing.
            if (bannersData?.SlotResult == null)
                return new List<string>();
            // The section's codename fills a missing one, because banner ids are built from it
            // below.
            bannersData.SlotResult.Codename ??= section.SlotCodename;
            // Only banners that point at a content tile sync that tile.
            await SyncAssetsAsync(bannersData.Banners.Where(b => !string.IsNullOrEmpty(b.TileId)).Select(b => new BaseTileArgs(b.TileId, TilesDtoRepository.TypeOfId(b.TileId)))).ConfigureAwait(false);
            using (var realm = liveDataDb.GetRealm())
                bannersLiveDataFactory.CreateBannersForSlot(bannersData, 0, realm);

            var layout = BannersLiveDataFactory.LayoutOf(bannersData.SlotResult.Template);
            // The key is "CarouselBanner" plus the layout name, and unknown layouts fall back to
            // "List". For example, BannerPanorama gives "CarouselBannerPanorama".
            carousel.TemplateSelectorKey = "CarouselBanner" + layout switch
            {
                CalleLinConstants.Banners.Layout.BannerExtravaganza => "Extravaganza",
                CalleLinConstants.Banners.Layout.BannerPanorama => "Panorama",
                CalleLinConstants.Banners.Layout.BannerPhoto => "Photo",
                CalleLinConstants.Banners.Layout.BannerCategories => "Categories",
                CalleLinConstants.Banners.Layout.BannerWithChildren => "Scalable",
                _ => "List",
            };
            // These are the ids under which the banners were written. The carousel copies its tile
            // size from the first banner's live data when that banner exists.
            var ids = bannersData.Banners.Select(b => BannersLiveDataFactory.BannerId(bannersData.SlotResult.Codename, b)).ToList();
            using (var pair = liveDataDb.Find<AssetLiveData>(ids.FirstOrDefault()))
            {
                if (pair.Item != null)
                {
                    carousel.TileWidth = pair.Item.TileWidth;
                    carousel.TileHeight = pair.Item.TileHeight;
                }
            }
            return ids;
        }
    }
}
