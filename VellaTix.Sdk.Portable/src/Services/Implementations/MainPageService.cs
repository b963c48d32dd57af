/*
 * Builds one page of a named portal page: it reads the page's sections from the page API,
 * normalizes and filters them, then fills each section with tile models chosen by its section
 * type. List sections share one dictionary of tile models keyed by tile id and layout kind.
 * GetLayoutType computes that layout kind both when the dictionary is built and when a section
 * looks up its tiles, so both sides must agree. Tiles and banner slots are built concurrently
 * before the per-section loop reads them; other tile kinds are fetched inside the loop.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Video.Pvr.Messages;
using VellaTix.Sdk.Abstractions.Contracts;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.DataModels;
using VellaTix.Sdk.Portable.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UserProductResult = VellaTix.Sdk.Abstractions.Contracts.Messages.UserProductResult;
using SectionTemplate = VellaTix.Sdk.Abstractions.Contracts.Messages.SectionTemplate;
using BaseTileResult = Dordenor.Belberel.Tiles.Messages.BaseTileResult;
using ProductType = Dordenor.Video.Contracts.Messages.ProductType;
using RecordingStatus = Dordenor.Video.Pvr.Messages.RecordingStatus;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Most helpers are protected and several are virtual, so a subclass can change list-section
    /// lookup, layout mapping, response handling, now-on-TV tiles and SVOD product tiles without
    /// rewriting the page flow.
    /// </summary>
    public class MainPageService : IMainPageService
    {
        protected readonly IBannersFactory bannersFactory;
        protected readonly IBannersService bannersService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IContinueContentsManager continueContentsManager;
        protected readonly ILocalPvrRecordingsManager localPvrRecordingsManager;
        protected readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;
        protected readonly INowOnTvTilesService nowOnTvTilesService;
        protected readonly IPageApiService pageApiService;
        protected readonly IResponseHandler responseHandler;
        protected readonly IStringsService stringsService;
        protected readonly ITileModelFactory tileModelFactory;
        protected readonly IUserManager userManager;
        protected readonly IUserTransactionsService userTransactionsService;
        protected readonly IVodService vodService;
        protected readonly ITilesLayoutService tilesLayoutService;
        private readonly IDeviceConfig deviceConfig;
        /// <summary>
        /// Resolved by the "BannerListLarge" key rather than injected directly; the same name is
        /// written as the Template of the SVOD product banners.
        /// </summary>
        protected readonly IBannerLayoutSizeService svodsBannersLayoutSizeService;
        protected readonly ITilesApiConnector tilesApiConnector;

        /// <summary>
        /// Section types kept even when they have no tile ids, because their content does not come
        /// from the tile list.
        /// </summary>
        /// <summary>
        /// Tiles read for each carousel (one more is asked, to know whether more exist).
        /// </summary>
        private const int CarouselTilesLimit = 12;

        /// <summary>
        /// Consulted only by the filter in HandleSectionsResponseAsync.
        /// </summary>
        private readonly HashSet<SectionType> customSections = new HashSet<SectionType> { SectionType.FavoriteVideo, SectionType.SingleVideo, SectionType.SimpleHtml, SectionType.AuthorizeButton, SectionType.NowOnTvPromo, SectionType.Navigate, SectionType.Texts, SectionType.Banners, SectionType.TvGuide };

        /// <summary>
        /// The lifetime scope is used only to resolve the keyed banner size service and is not
        /// kept.
        /// </summary>
        public MainPageService(IBannersFactory bannersFactory,
            IBannersService bannersService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContinueContentsManager continueContentsManager,
            ILocalPvrRecordingsManager localPvrRecordingsManager,
            INetworkPvrRecordingsManager networkPvrRecordingsManager,
            INowOnTvTilesService nowOnTvTilesService,
            IPageApiService pageApiService,
            IResponseHandler responseHandler,
            IStringsService stringsService,
            ITileModelFactory tileModelFactory,
            IUserManager userManager,
            IUserTransactionsService userTransactionsService,
            IVodService vodService,
            ITilesLayoutService tilesLayoutService,
            ILifetimeScope scope,
            IDeviceConfig deviceConfig,
            ITilesApiConnector tilesApiConnector)
        {
            this.bannersFactory = bannersFactory;
            this.bannersService = bannersService;
            this.configurationContainer = configurationContainer;
            this.continueContentsManager = continueContentsManager;
            this.localPvrRecordingsManager = localPvrRecordingsManager;
            this.networkPvrRecordingsManager = networkPvrRecordingsManager;
            this.nowOnTvTilesService = nowOnTvTilesService;
            this.pageApiService = pageApiService;
            this.responseHandler = responseHandler;
            this.stringsService = stringsService;
            this.tileModelFactory = tileModelFactory;
            this.tilesApiConnector = tilesApiConnector;
            this.userManager = userManager;
            this.userTransactionsService = userTransactionsService;
            this.vodService = vodService;
            this.tilesLayoutService = tilesLayoutService;
            this.deviceConfig = deviceConfig;
            // Resolution happens once, here, so a missing keyed registration fails when the
            // service is constructed, not when a page is loaded.
            svodsBannersLayoutSizeService = scope.ResolveKeyed<IBannerLayoutSizeService>("BannerListLarge");
        }

        /// <summary>
        /// One page of the page's sections, each with the tiles it shows; the pagination model
        /// moves to the page read.
        /// </summary>
        public async Task<PageContentModel> GetPageContentAsync(string pageCodename, PaginationModel paginationModel, CancellationToken cancellationToken = default)
        {
            // SectionsIdsOrdered is created up front, so every early return still gives the caller
            // a non-null, empty list.
            var result = new PageContentModel { SectionsIdsOrdered = new List<string>() };
            if (string.IsNullOrEmpty(pageCodename))
                return result;

            // The page number comes from NextPage; HandleSectionsResponseAsync then moves the same
            // pagination model on from the response.
            var response = await pageApiService.GetPageContentAsync(
                new GetPageContentArgs { PageCodename = pageCodename, Page = paginationModel.NextPage, Limit = paginationModel.Limit },
                cancellationToken).ConfigureAwait(false);
            // Sections stays null unless the response handler runs its callback, and the callback
            // also yields null when the response has no section contents; both cases end in the
            // empty result.
            var sections = await HandleSectionsResponseAsync(response, paginationModel).ConfigureAwait(false);
            if (sections == null || sections.Count == 0)
                return result;

            // Both tasks start before either is awaited, so the .Result reads in the loop below
            // never block.
            var tilesTask = GetTilesDictionaryAsync(sections, CarouselTilesLimit);
            var bannersTask = GetBannerSlotsAsync(sections);
            await Task.WhenAll(tilesTask, bannersTask).ConfigureAwait(false);

            foreach (var section in sections)
            {
                // The token is checked between sections; the per-section fetches below are not
                // given it.
                cancellationToken.ThrowIfCancellationRequested();
                var id = GetSectionId(section);
                IEnumerable<IBaseTileModel> tiles;
                switch (section.SectionType)
                {
                    case SectionType.NowOnTV:
                    case SectionType.NowOnTvPromo:
                        tiles = await GetNowOnTvTilesAsync(CarouselTilesLimit).ConfigureAwait(false);
                        break;
                    case SectionType.ContinueWatching:
                        tiles = await GetContinueWatchingTilesAsync(section, CarouselTilesLimit).ConfigureAwait(false);
                        break;
                    case SectionType.Banners:
                        // A banner section without a slot codename falls back to the empty key,
                        // and a slot the factory did not return gives the section no tiles.
                        tiles = bannersTask.Result.TryGetValue(section.GetBannersResponse?.Slot?.Codename ?? string.Empty, out var banners)
                            ? banners
                            : Enumerable.Empty<IBaseTileModel>();
                        break;
                    case SectionType.NetworkPVRLocal:
                        tiles = await GetLocalRecordingTilesAsync().ConfigureAwait(false);
                        break;
                    case SectionType.NetworkPVRRecorded:
                        // Recorded and scheduled sections each refetch the full recording list and
                        // keep only their half, keeping the order built by
                        // GetNetworkRecordingTilesAsync.
                        tiles = (await GetNetworkRecordingTilesAsync().ConfigureAwait(false)).Where(r => r.IsRecorded);
                        break;
                    case SectionType.NetworkPVRScheduled:
                        tiles = (await GetNetworkRecordingTilesAsync().ConfigureAwait(false)).Where(r => r.IsScheduled);
                        break;
                    case SectionType.SvodProducts:
                        // User products are fetched again for each SVOD products section.
                        tiles = GetMySvodProductTiles(await userTransactionsService.GetUserProductsAsync().ConfigureAwait(false));
                        break;
                    default:
                        tiles = GetTilesForListSection(section, tilesTask.Result);
                        break;
                }

                // ToList runs the lazy queries here, so the IsFavorite flag set in
                // GetTilesForListSection is applied at this point. Two sections that hash to the
                // same id store only the later SectionModel.
                result.Sections[id] = new SectionModel(section) { SectionId = id, Tiles = tiles.ToList() };
                result.SectionsIdsOrdered.Add(id);
            }

            return result;
        }

        /// <summary>
        /// Returns the section's tiles in the section's own order, taken from the shared
        /// dictionary. Ids with no entry are dropped: "chn" tiles, ids past the first 13 per
        /// section (unless another section with the same layout added them), and tiles the factory
        /// did not create.
        /// </summary>
        protected virtual IEnumerable<IBaseTileModel> GetTilesForListSection(SectionContent section, IDictionary<(string, string), IBaseTileModel> tiles)
        {
            return section.TilesIds.Select(t =>
            {
                // The key must match the one built in GetTilesDictionaryAsync; it hits only when
                // the factory's model carries the same MobileLayoutKind that GetLayoutType gives
                // here.
                tiles.TryGetValue((t.Id, GetLayoutType(t, section.SectionTemplate)), out var model);
                // The model instance is shared across sections, so marking it favorite here also
                // shows as favorite wherever else the same id and layout appear.
                if (section.SectionType == SectionType.FavoriteVideo)
                {
                    if (model is IFavoriteAssetModel favoriteTile)
                        favoriteTile.IsFavorite = true;
                }
                return model;
            })
            .Where(t => t != null);
        }

        /// <summary>
        /// Builds one model per distinct tile id and layout across all sections, enriches them, and
        /// indexes them for GetTilesForListSection.
        /// </summary>
        protected async Task<IDictionary<(string, string), IBaseTileModel>> GetTilesDictionaryAsync(IEnumerable<SectionContent> sections, int carouselTilesLimit)
        {
            // Per section, "chn" tiles are skipped and only the first carouselTilesLimit + 1
            // remain, e.g. 13 of 20 ids with the limit 12. Pairs repeated across sections are
            // requested once.
            var sectionTiles = sections.SelectMany(s => s.TilesIds.Where(t => t.Type != "chn").Take(carouselTilesLimit + 1).
                Select(t => new TileIdTypePair(t.Id, t.Type, GetLayoutType(t, s.SectionTemplate)))).Distinct(t => (t.Id, t.MobileLayoutKind)).ToList();
            var tiles = await tileModelFactory.CreateTileModelsAsync(sectionTiles).ConfigureAwait(false);

            // Series episode lookup and watching progress run concurrently on the same model list;
            // the watching-progress call may give a null task, which the filter below skips.
            Task setEpisodesToPlayForSeriesTask = SetEpisodesToPlayForSeriesAsync(tiles);
            var getWatchingProgressTask = continueContentsManager.GetAndUpdateWatchingProgressAsync(tiles);

            await Task.WhenAll(new[] { setEpisodesToPlayForSeriesTask, getWatchingProgressTask }.Where(t => t != null)).ConfigureAwait(false);

            // Grouping and keeping the first model per key stops ToDictionary from throwing when
            // the factory returns two models with the same id and layout.
            return tiles.GroupBy(x => (x.Id, x.MobileLayoutKind)).Select(y => y.FirstOrDefault()).ToList().ToDictionary(kl => (kl.Id, kl.MobileLayoutKind));
        }

        /// <summary>
        /// Maps a tile type to a layout id and lets the layout service pick the kind for the
        /// section's size and image role; the template must be non-null, which
        /// HandleSectionsResponseAsync ensures for page sections.
        /// </summary>
        protected virtual string GetLayoutType(BaseTileResult tile, SectionTemplate template)
        {
            // Any type not listed, "chn" included, falls back to the EPG layout id; for example a
            // "ser" tile in a Large, Image template resolves
            // GetLayoutKind("recommended-ser-asset", Large, Image).
            string id = tile.Type switch
            {
                "vod" => "recommended-vod-asset",
                "prg" => "recommended-epg-asset",
                "ser" => "recommended-ser-asset",
                _ => "recommended-epg-asset"
            };
            return tilesLayoutService.GetLayoutKind(id, template.Size, template.ImageRole);
        }

        /// <summary>
        /// Attaches to each series tile the episode that the tiles connector reports for playing.
        /// </summary>
        private async Task SetEpisodesToPlayForSeriesAsync(IList<IBaseTileModel> tiles)
        {
            var seriesIds = tiles.Where(t => t.Type == "ser").Select(t => t.Id);
            var seriesToPlayInfos = await tilesApiConnector.GetEpisodesToPlayForSeriesAsync(seriesIds);
            // Only the first tile with the returned id is updated, and only when its model
            // supports IEpisodeToPlayModel.
            foreach (var episodeToPlayInfo in seriesToPlayInfos)
                if (tiles.FirstOrDefault(t => t.Id == episodeToPlayInfo.Key) is IEpisodeToPlayModel seriesTile)
                    seriesTile.EpisodeToPlay = episodeToPlayInfo.Value;
        }

        /// <summary>
        /// Builds a key from the section type, portal name and template name, plus slot codename
        /// and template for banners and toplist codename for simple lists, then hashes it.
        /// </summary>
        private string GetSectionId(SectionContent section)
        {
            var sb = new StringBuilder(string.Format("section{0}{1}", section.SectionType, section.PortalName));

            if (section.SectionTemplate != null)
                sb.Append(section.SectionTemplate.Name);

            // The banner response and its slot are read without null checks, so banner sections
            // must carry both.
            if (section.SectionType == SectionType.Banners)
            {
                sb.Append(section.GetBannersResponse.Slot.Codename);
                sb.Append(section.GetBannersResponse.Slot.Template);
            }

            if (section.SectionType == SectionType.SimpleList)
                sb.Append(section.ToplistCodename);

            // string.GetHashCode is randomized per process on .NET Core, so these ids are stable
            // only within one run and distinct keys can still collide.
            return sb.ToString().GetHashCode().ToString();
        }

        /// <summary>
        /// Runs the success callback through the response handler, which advances pagination and
        /// returns the usable sections, or null when the callback does not run.
        /// </summary>
        protected virtual async Task<IList<SectionContent>> HandleSectionsResponseAsync(ApiResponseWrapper<GetPageContentResponse> response, PaginationModel paginationModel)
        {
            IList<SectionContent>? sections = null;
            await responseHandler.HandleAsync(
                response,
                () =>
                {
                    // Pagination is updated before the sections are read, so it moves on even when
                    // every section is filtered out.
                    paginationModel.Update(response.ApiResponse.Pagination);
                    // Each section is patched in place: a missing tile list becomes empty and a
                    // missing template becomes a large image carousel. Then only sections with
                    // tile ids, universal icon blocks with items, or custom section types are
                    // kept.
                    sections = response.ApiResponse.SectionContents?.Select(s =>
                    {
                        if (s.TilesIds == null)
                            s.TilesIds = new List<RecommendationTileResult>();
                        if (s.SectionTemplate == null)
                            s.SectionTemplate = new SectionTemplate()
                            {
                                ImageRole = ImageRoleEnum.Image,
                                Size = TemplateSizeEnum.Large,
                                Type = TemplateTypeEnum.Carousel
                            };
                        return s;
                    })
                   .Where(s => s.TilesIds.Count > 0 || (s.SectionType == SectionType.UniversalIconsBlock && s.Items?.Count > 0) || customSections.Contains(s.SectionType)).ToList();
                }).ConfigureAwait(false);

            return sections;
        }

        /// <summary>
        /// Fetches now-on-TV tiles, sets their promo tile width, moves favorites first and, when a
        /// limit is given, keeps limit + 1 tiles.
        /// </summary>
        protected virtual async Task<IEnumerable<IBaseTileModel>> GetNowOnTvTilesAsync(int? carouselTilesLimit = null)
        {
            IEnumerable<IEpgAssetPermissionModel> nowOnTvTiles = await nowOnTvTilesService
                .GetNowOnTvTilesAsync<NowOnTvTileModel>("now-on-tv-carousel", true).ConfigureAwait(false);
            // ToList applies the width once; a lazy Select would set it again on each enumeration.
            nowOnTvTiles = nowOnTvTiles.Select(t => { t.TileWidth = CalleLinConstants.Recommendations.NowOnTvPromoSectionTileWidth; return t; }).ToList();

            IEnumerable<IBaseTileModel> tiles = OrderTilesByFavorites(nowOnTvTiles);
            if (carouselTilesLimit.HasValue)
                tiles = tiles.Take(carouselTilesLimit.Value + 1);

            return tiles;
        }


        /// <summary>
        /// Reads continue-watching tiles for EPG and VOD content, with layout kinds taken from the
        /// section's template.
        /// </summary>
        private async Task<IEnumerable<IBaseTileModel>> GetContinueWatchingTilesAsync(SectionContent continueWatchingSectionContent, int carouselTilesLimit)
        {
            // Page sections always get a default template, so this guard matters only for other
            // callers.
            if (continueWatchingSectionContent?.SectionTemplate == null)
                return Enumerable.Empty<IBaseTileModel>();

            var tileTypes = new[]
            {
                new TileTypes("prg",
                tilesLayoutService.GetLayoutKind("recommended-epg-asset", continueWatchingSectionContent.SectionTemplate.Size, continueWatchingSectionContent.SectionTemplate.ImageRole)),
                new TileTypes("vod",
                 tilesLayoutService.GetLayoutKind("recommended-vod-asset", continueWatchingSectionContent.SectionTemplate.Size, continueWatchingSectionContent.SectionTemplate.ImageRole))
            };

            var tiles = await continueContentsManager.GetContinueTilesAsync(tileTypes).ConfigureAwait(false);
            // На странице запрашиваем на одну "историю" просмотра больше, чтобы узнать, есть ли ещё история, или же показанная история последняя.
            return tiles.Take(carouselTilesLimit + 1).ToList(); ;
        }

        /// <summary>
        /// Returns local recordings sorted by start time ascending, each marked as Local, or an
        /// empty list when the manager returns null.
        /// </summary>
        private async Task<IEnumerable<IEpgAssetRecordingStatusModel>> GetLocalRecordingTilesAsync()
        {
            var recordingTiles = (await localPvrRecordingsManager.GetRecordingTilesAsync("recording-asset-small-photo", 12).ConfigureAwait(false)
            )?.OrderBy(x => x.Start).ToList();

            if (recordingTiles == null)
                return Enumerable.Empty<IEpgAssetRecordingStatusModel>();

            foreach (var recording in recordingTiles)
            {
                recording.RecordingType = VellaTix.Sdk.Abstractions.Data.RecordingType.Local;
            }
            return recordingTiles;
        }

        /// <summary>
        /// Requests recorded and scheduled network recordings and orders them: recorded first,
        /// newest start first, then scheduled, earliest start first.
        /// </summary>
        private async Task<IEnumerable<IEpgAssetRecordingStatusModel>> GetNetworkRecordingTilesAsync()
        {
            // Grouping by IsRecorded and ordering the bool key descending puts true before false;
            // for example recorded starts 1 and 2 and scheduled starts 4 and 3 come out as 2, 1,
            // 3, 4.
            var recordingTiles = (await networkPvrRecordingsManager
                    .GetRecordingTilesAsync("recording-asset-small-photo",
                    new[] { RecordingStatus.Recorded, RecordingStatus.Scheduled },
                    12)
                .ConfigureAwait(false))
                ?.GroupBy(r => r.IsRecorded)
                .Select(g => new KeyValuePair<bool, IEnumerable<IEpgAssetRecordingStatusModel>>(g.Key,
                    g.Key
                        ? g.OrderByDescending(r => r.Start)
                        : g.OrderBy(r => r.Start)))
                .OrderByDescending(g => g.Key)
                .SelectMany(g => g.Value)
                .ToList();

            if (recordingTiles == null)
                return Enumerable.Empty<IEpgAssetRecordingStatusModel>();

            // Every returned recording is marked as Cloud, whatever its status.
            foreach (var recording in recordingTiles)
            {
                recording.RecordingType = VellaTix.Sdk.Abstractions.Data.RecordingType.Cloud;
            }
            return recordingTiles;
        }

        /// <summary>
        /// Asks the VOD service for one page of carouselTilesLimit + 1 tiles of the product type,
        /// optionally only purchased ones.
        /// </summary>
        private async Task<IEnumerable<IBaseTileModel>> GetVodsTilesAsync(ProductType productType, int carouselTilesLimit, bool isPurchased = false)
        {
            var paginationModel = new PaginationModel(carouselTilesLimit + 1);
            return await vodService.GetVodsAsync("recommended-vod-asset", paginationModel, isPurchased, productType)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// When the user is logged in and has at least one favorite, favorites come first and the
        /// rest follow; otherwise the input order is kept.
        /// </summary>
        protected IEnumerable<IBaseTileModel> OrderTilesByFavorites(IEnumerable<IBaseTileModel> nowOnTvTiles)
        {
            // OfType keeps only EPG permission models, so other tile kinds are dropped on the
            // favorites path but kept on the fallback path.
            var groups = nowOnTvTilesService.GroupTilesByFavorite(nowOnTvTiles?.OfType<IEpgAssetPermissionModel>());
            if (userManager.IsLoggedIn && groups[NowOnTvTileType.Favorite]?.Any() == true)
                return groups[NowOnTvTileType.Favorite].Concat(groups[NowOnTvTileType.NotFavorite]);

            return nowOnTvTiles;
        }

        /// <summary>
        /// Builds banner models for every banner section at once; GetPageContentAsync looks up the
        /// result by slot codename.
        /// </summary>
        private async Task<IDictionary<string, IEnumerable<IBannerTileModel>>> GetBannerSlotsAsync(IEnumerable<SectionContent> sections)
        {
            IEnumerable<BannersData> banners = sections
                .Where(s => s.SectionType == SectionType.Banners)
                .Select(s => new BannersData(s.GetBannersResponse.Slot, s.GetBannersResponse.Banners));
            return await bannersFactory.CreateBannersAsync(banners).ConfigureAwait(false);
        }

        /// <summary>
        /// Turns the user's SVOD products into large banners, sized for the number of products,
        /// whose text shows validity and an optional movie limit.
        /// </summary>
        protected virtual IList<IBannerTileModel> GetMySvodProductTiles(IEnumerable<UserProductResult> userProductResults)
        {
            // Null input and a list without SVOD products both yield an empty list.
            UserProductResult[] userProducts = userProductResults?.Where(x => x.ProductType == VellaTix.Sdk.Abstractions.Contracts.Messages.ProductType.SVOD).ToArray();
            int productsCount = userProducts?.Length ?? 0;
            List<IBannerTileModel> banners = new(productsCount);

            if (productsCount == 0)
                return banners;

            // Tile and image sizes come from the same call, so both match the layout size for that
            // product count.
            Size tileSize = svodsBannersLayoutSizeService.GetBannerSize(userProducts.Length);
            Size imageSize = svodsBannersLayoutSizeService.GetBannerSize(userProducts.Length);
            var imageParameters = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.NoCrop, (int)imageSize.Width, (int)imageSize.Height);

            foreach (UserProductResult userProduct in userProducts)
            {
                StringBuilder infoTextBuilder = new();
                // Renewable products with a payment order that cannot be cancelled are treated
                // like non-renewable ones and show an end date; for example ProductRenewable true,
                // PaymentOrderId 5 and CanCancelPaymentOrder false gives "available to" plus the
                // date.
                bool isActualProduct = userProduct.ProductRenewable && userProduct.PaymentOrderId.HasValue && !userProduct.CanCancelPaymentOrder;
                // A renewable product whose order can be cancelled, or which has no order, shows
                // the active package label instead.
                if (!userProduct.ProductRenewable || isActualProduct)
                    infoTextBuilder.Append(stringsService.Format("sdk.availableTo")).Append(' ').Append(userProduct.DateTo?.ToString("dd.MM.yyyy"));
                else
                    infoTextBuilder.Append(stringsService.Format("sdk.activePackageShortLabel"));

                // The limit line is added only when GetLimitInfo returns text, so products without
                // a movie limit keep one line.
                string limitInfoText = GetLimitInfo(userProduct);

                infoTextBuilder.Append(string.IsNullOrWhiteSpace(limitInfoText) ? string.Empty : "\n" + limitInfoText);

                // An empty image URL is kept as is; any other URL gets the no-crop server
                // parameters for the computed image size.
                banners.Add(new BannerTileModel
                {
                    Id = userProduct.ProductId.ToString(),
                    MobileLayoutKind = "banner-standard",
                    ImageUrl = string.IsNullOrEmpty(userProduct.ImageUrl) ? userProduct.ImageUrl : userProduct.ImageUrl.AddCropParams(imageParameters),
                    Template = "BannerListLarge",
                    ImageWidth = imageSize.Width,
                    TileWidth = tileSize.Width,
                    ImageHeight = imageSize.Height,
                    TileHeight = tileSize.Height,
                    Title = userProduct.ProductName,
                    Text = infoTextBuilder.ToString(),
                    ProductCodename = userProduct.ProductCodename,
                    IsGradientVisible = string.IsNullOrWhiteSpace(userProduct.ImageUrl) || !string.IsNullOrWhiteSpace(userProduct.ProductName) || !string.IsNullOrWhiteSpace(infoTextBuilder.ToString())
                });
            }

            return banners;
        }

        /// <summary>
        /// Returns the formatted movie usage against the limit, or an empty string when MoviesLimit
        /// is zero or negative.
        /// </summary>
        private string GetLimitInfo(UserProductResult userProduct)
        {
            string limitInfoText = string.Empty;
            if (userProduct.MoviesLimit > 0)
            {
                limitInfoText = stringsService.Format("sdk.productMoviesLimitShortInfo", new { UsedMovies = userProduct.MoviesUsage, MoviesLimit = userProduct.MoviesLimit });
            }

            return limitInfoText;
        }
    }
}
