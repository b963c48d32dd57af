/*
 * Builds the content model for one page. It requests the page's sections from the page API, drops
 * sections that have nothing to show, and then starts the tile sources the page needs at the same
 * time: now-on-TV tiles, banner slots, recommendation tile models, continue-watching tiles and
 * recordings data. After they finish, recording tiles are loaded, and each section is given its
 * tiles and template under an id hashed from its identifying fields. GetPageContentAsync drives
 * the whole flow, and the private helpers each supply one source of tiles or one derived value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Abstractions.Tiles;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Video.Banners.Contracts.Messages;
using Dordenor.Video.Pvr.Messages;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.DataModels;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Utils;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.Portable.Data;
using RecordingStatus = Dordenor.Video.Pvr.Messages.RecordingStatus;
using SectionType = VellaTix.Contracts.Messages.SectionType;
using IBannersFactory = Belberel.Sdk.Abstractions.Services.IBannersFactory;
using SectionModel = VellaTix.Sdk.Portable.DataModels.SectionModel;

namespace VellaTix.Sdk.XF.Services.Implementations
{
	public class MainPageService : IMainPageService
	{
		private readonly IBannersFactory bannersFactory;
		private readonly IBannersService bannersService;
		private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
		private readonly IContinueContentsManager continueContentsManager;
		private readonly ILocalPvrRecordingsManager localPvrRecordingsManager;
		private readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;
		private readonly INowOnTvTilesService nowOnTvTilesService;
		private readonly IPageApiService pageApiService;
		private readonly IResponseHandler responseHandler;
		private readonly ITileModelFactory tileModelFactory;
		private readonly IUserManager userManager;

		public MainPageService(IBannersFactory bannersFactory, IBannersService bannersService,
		                       IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
		                       IContinueContentsManager continueContentsManager,
		                       ILocalPvrRecordingsManager localPvrRecordingsManager,
		                       INetworkPvrRecordingsManager networkPvrRecordingsManager,
		                       INowOnTvTilesService nowOnTvTilesService, IPageApiService pageApiService,
		                       IResponseHandler responseHandler, ITileModelFactory tileModelFactory,
		                       IUserManager userManager)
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
			this.tileModelFactory = tileModelFactory;
			this.userManager = userManager;
		}

		/// <summary>
		/// Returns an empty model with no sections when the codename is null or empty, or when the
		/// response yields no usable sections; callers can rely on both collections being non-null.
		/// </summary>
		public async Task<PageContentModel> GetPageContentAsync(string pageCodename)
		{
			var result = new PageContentModel
			             {
				             Sections = new Dictionary<string, SectionModel>(),
				             SectionsIdsOrdered = Enumerable.Empty<string>()
			             };
			if (string.IsNullOrEmpty(pageCodename))
				return result;

			var pageResponse = await pageApiService.GetPageContentAsync(new GetPageContentArgs { PageCodename = pageCodename });
			var sections = await HandleSectionsResponseAsync(pageResponse);

			if (sections == null || !sections.Any())
				return result;

			// The now-on-TV task defaults to an already completed empty task, so its Result can be
			// read below even when the page has no such section.
			var hasNowOnTvSection = sections.Any(s => s.SectionType == SectionType.NowOnTVSection);
			var nowOnTvTilesTask = Task.FromResult(Enumerable.Empty<NowOnTvTileModel>());
			Task<Dictionary<int, GetRecordingsResponse.RecordingResult>> networkRecordingsTask = null;

			if (hasNowOnTvSection)
				nowOnTvTilesTask = GetNowOnTvTilesAsync();

			// Network PVR takes precedence over local PVR when both are enabled, and neither is
			// requested for a logged-out user; the task then stays null.
			if (configurationContainer.Configuration.IsNetworkPvrEnabled && userManager.IsLoggedIn)
				networkRecordingsTask = networkPvrRecordingsManager.GetRecordingsDataAsync(null, false);
			else if (configurationContainer.Configuration.IsLocalPvrEnabled && userManager.IsLoggedIn)
				networkRecordingsTask = localPvrRecordingsManager.GetRecordingsDataAsync(null, false);

			var bannerSlotsTask = GetBannerSlotsAsync(sections);
			var tilesDictionaryTask = GetTilesDictionaryAsync(sections);
			var continueWatchingTask = GetContinueWatchingTilesAsync();
			// Nulls are filtered out because networkRecordingsTask may be null, and Task.WhenAll
			// throws when given a null task.
			await Task.WhenAll(new List<Task> { nowOnTvTilesTask, bannerSlotsTask, continueWatchingTask, tilesDictionaryTask, networkRecordingsTask }
			                   .Where(t => t != null));

			// These Result reads do not block, because every task read here was awaited by the
			// WhenAll above.
			var nowOnTvTiles = nowOnTvTilesTask.Result;
			var bannerSlots = bannerSlotsTask.Result;
			var tilesDictionary = tilesDictionaryTask.Result;
			var continueWatchingTiles = continueWatchingTask.Result;
			var pvrTiles = new List<RecordingTileModel>();
			// Here local PVR takes precedence when both are enabled, and the tiles are fetched one
			// after the other after the parallel batch, without the logged-in check used above.
			if (configurationContainer.Configuration.IsLocalPvrEnabled)
				pvrTiles = await GetLocalRecordingTilesAsync();
			else if (configurationContainer.Configuration.IsNetworkPvrEnabled)
				pvrTiles = await GetNetworkRecordingTilesAsync();

			// Ids are computed up front in section order, so SectionsIdsOrdered lists them in the
			// same order the API returned the sections.
			var ids = sections.Select((s, i) => GetSectionId(s)).ToList();
			result.SectionsIdsOrdered = ids;
			var idCounter = 0;
			foreach (var section in sections)
			{
				IEnumerable<IBaseTileModel> tiles;
				var template = section.SectionTemplate;

				switch (section.SectionType)
				{
					case SectionType.NowOnTVSection:
						tiles = nowOnTvTiles;
						break;

					case SectionType.ContinueWatchingSection:
						tiles = continueWatchingTiles;
						template = section.SectionTemplate;
						break;

					case SectionType.BannerSection:
						// A banner section whose slot codename has no entry in bannerSlots gets no
						// section model at all.
						if (!bannerSlots.TryGetValue(section.GetBannersResponse.Slot.Codename, out var banners))
							continue;
						bannersService.UpdateBanners(banners);

						tiles = banners;
						// Banner sections use a template named after the slot's own template
						// rather than the section's template.
						template = new SectionTemplate { Name = section.GetBannersResponse.Slot.Template };
						break;

					case SectionType.MyRecordingsSection:
						tiles = pvrTiles;
						break;

					case SectionType.RecordedRecordingsSection:
						// pvrTiles holds up to 12 recordings in total, so this section and the
						// scheduled one each show only their share of those 12.
						tiles = pvrTiles?.Where(x => x.IsRecorded);
						break;

					case SectionType.ScheduledRecordingsSection:
						tiles = pvrTiles?.Where(x => x.IsScheduled);
						break;

					default:
						// The lookup key (id, layout kind) is built exactly as in
						// GetTilesDictionaryAsync. Only the first 12 ids of each section were
						// fetched, so a 13th id misses unless another section fetched the same
						// key, and misses are dropped by the Where. The Select is lazy and runs at
						// tiles.ToList() below, which is when favorites get flagged. A flagged
						// instance is shared by any other section that uses the same key.
						tiles = section.TilesIds.Select(t =>
						                                {
							                                tilesDictionary.TryGetValue(
								                                (t.Id, GetLayoutType(t, section.SectionTemplate)), out var tile);
							                                if (section.SectionType == SectionType.MyFavorites
							                                    && tile is IFavoriteAssetModel favorite)
								                                favorite.IsFavorite = true;
							                                return tile;
						                                }).Where(t => t != null);
						break;
				}

				var id = ids[idCounter++];
				// The indexer overwrites, so two sections that hash to the same id leave only the
				// later one in Sections, while SectionsIdsOrdered still lists the id twice.
				result.Sections[id] = new SectionModel
				                      {
					                      SectionId = id,
					                      PortalName = section.PortalName,
					                      SectionTemplate = template != null
						                                        ? new SectionModel.Template(template)
						                                        : null,
					                      SectionType = section.SectionType,
					                      SlotCodename = section.SlotCodename,
					                      ToplistCodename = section.ToplistCodename,
					                      Tiles = tiles.ToList(),
					                      TilesIds = section.TilesIds
				                      };
			}

			return result;
		}

		private async Task<Dictionary<(string, string), IBaseTileModel>> GetTilesDictionaryAsync(
			IEnumerable<SectionContent> sections)
		{
			// Takes at most 12 tile ids per section and removes duplicate (Id, MobileLayoutKind)
			// pairs. A tile shown in two layouts is therefore requested twice, while a repeat in
			// the same layout is requested once.
			var tilesIds = sections.SelectMany(s => s.TilesIds.Take(12)
			                                         .Select(t => new TileIdTypePair(t.Id, t.Type,
			                                                                         GetLayoutType(t, s.SectionTemplate))))
			                       .Distinct(t => (t.Id, t.MobileLayoutKind));
			// ToDictionary throws if two returned models share an (Id, MobileLayoutKind) pair, so
			// the key must match the one used by Distinct above.
			return (await tileModelFactory.CreateTileModelsAsync(tilesIds)).ToDictionary(t => (t.Id, t.MobileLayoutKind));
		}

		private string GetLayoutType(BaseTileResult tile, SectionTemplate template)
		{
			// Only type "prg" maps to the EPG layout; any other type, including null, maps to the
			// VOD layout. The template must be non-null because its Size and ImageRole are read.
			var layoutType = tile.Type == "prg" ? "recommended-epg-asset" : "recommended-vod-asset";
			return AssetLayoutUtil.GetLayoutKind(layoutType, template.Size, template.ImageRole);
		}

		private string GetSectionId(SectionContent section)
		{
			// Concatenates the type, portal name, template name and, for banners, slot codename
			// and template, or for toplists the toplist codename. For example, type
			// ToplistSection, portal "home", template "grid" and toplist "top10" give
			// "sectionToplistSectionhomegridtop10".
			var unique = new StringBuilder($"section{section.SectionType}{section.PortalName}");
			if (section.SectionTemplate != null)
				unique.Append(section.SectionTemplate.Name);
			if (section.SectionType == SectionType.BannerSection)
			{
				unique.Append(section.GetBannersResponse.Slot.Codename);
				unique.Append(section.GetBannersResponse.Slot.Template);
			}

			if (section.SectionType == SectionType.ToplistSection)
				unique.Append(section.ToplistCodename);
			// The id is the string hash code, so two distinct strings can collide. String hash
			// codes are not guaranteed stable across processes or runtimes, so these ids are only
			// meaningful within one run.
			return unique.ToString().GetHashCode().ToString();
		}

		private async Task<IEnumerable<SectionContent>> HandleSectionsResponseAsync(
			ApiResponseWrapper<GetPageContentResponse> response)
		{
			IEnumerable<SectionContent> sections = null;
			// sections stays null unless the handler runs the callback; GetPageContentAsync treats
			// null as an empty page.
			await responseHandler.HandleAsync(response, () =>
			                                            {
				                                            sections = response.ApiResponse.SectionContents?
				                                                               .Select(s =>
				                                                                       {
					                                                                       // Replaces a null TilesIds on the response objects
					                                                                       // themselves, so later code can call Take, Select
					                                                                       // and Any on it without null checks.
					                                                                       if (s.TilesIds == null)
						                                                                       s.TilesIds =
							                                                                       new List<
								                                                                       RecommendationTileResult>();
					                                                                       return s;
				                                                                       })
				                                                               .Where(s => s.TilesIds?.Any() == true
				                                                                           || s.SectionType
				                                                                           == SectionType.ContinueWatchingSection
				                                                                           &&
				                                                                           s.Items
				                                                                            ?.Count
				                                                                           > 0
				                                                                           || s.SectionType
				                                                                           == SectionType.NowOnTVSection
				                                                                           || s.SectionType
				                                                                           == SectionType.BannerSection
				                                                                          )
				                                                               .ToList();
			                                            });

			return sections;
		}

		private async Task<IEnumerable<NowOnTvTileModel>> GetNowOnTvTilesAsync()
		{
			var nowOnTvTiles = await nowOnTvTilesService.GetNowOnTvTilesAsync("now-on-tv-carousel", true);
			// Ordering by favorites runs before the cap, so favorite channels fill the 12 places
			// first.
			return OrderTilesByFavorites(nowOnTvTiles).Take(12);
		}

		private async Task<List<TalladexBaseTileModel>> GetContinueWatchingTilesAsync()
		{
			var tiles = await continueContentsManager.GetContinueTilesAsync(new List<TileTypes>
			                                                                {
				                                                                new TileTypes("prg", "recommended-epg-asset"),
				                                                                new TileTypes("vod",
				                                                                              "recommended-vod-asset-fit-mix")
			                                                                });
			// Take(12) runs before OfType, so tiles that are not TalladexBaseTileModel still use up
			// places and fewer than 12 may be returned.
			return tiles.Take(12).OfType<TalladexBaseTileModel>().ToList();
		}

		private async Task<List<RecordingTileModel>> GetLocalRecordingTilesAsync()
		{
			// Local recordings are sorted by start time, earliest first, capped at 12 and marked
			// as Local; a null result becomes an empty list.
			var recordings = await localPvrRecordingsManager.GetRecordingTilesAsync("recording-asset-small-photo", 12);
			var list = recordings?.OfType<RecordingTileModel>()
			                     .OrderBy(x => x.Start).Take(12);
			if (list == null)
				return new List<RecordingTileModel>();
			foreach (var model in list)
				model.RecordingType = RecordingType.Local;
			return list.ToList();
		}

		private async Task<List<RecordingTileModel>> GetNetworkRecordingTilesAsync()
		{
			var recordings = await networkPvrRecordingsManager.GetRecordingTilesAsync("recording-asset-small-photo",
			                                                                          new List<RecordingStatus>
			                                                                          {
				                                                                          RecordingStatus.Recorded,
				                                                                          RecordingStatus.RecordingScheduled
			                                                                          }, 12);
			// Groups by IsRecorded and sorts the true key first, so recorded items come first,
			// newest first, followed by scheduled items, soonest first. For example, recorded
			// 10:00 and 12:00 with scheduled 15:00 and 14:00 give 12:00, 10:00, 14:00, 15:00. Only
			// the first 12 are kept and marked as Network.
			var list = recordings?.OfType<RecordingTileModel>()
			                      .GroupBy(r => r.IsRecorded)
			                      .Select(g => new KeyValuePair<bool, IEnumerable<RecordingTileModel>>(
				                              g.Key, g.Key
					                              ? g.OrderByDescending(r => r.Start)
					                              : g.OrderBy(r => r.Start)))
			                      .OrderByDescending(g => g.Key)
			                      .SelectMany(g => g.Value)
			                      .Take(12);
			if (list == null)
				return new List<RecordingTileModel>();
			foreach (var model in list)
				model.RecordingType = RecordingType.Network;
			return list.ToList();
		}

		private IEnumerable<NowOnTvTileModel>
			OrderTilesByFavorites(IEnumerable<NowOnTvTileModel> nowOnTvTiles)
		{
			// Leaves the service's order unchanged for a logged-out user or when the favorite
			// group is null or empty; otherwise favorites are followed by non-favorites.
			var categoryGroups = nowOnTvTilesService.GroupTilesByFavorite(nowOnTvTiles);
			if (!userManager.IsLoggedIn || categoryGroups[NowOnTvTileType.Favorite] == null
			                            || !categoryGroups[NowOnTvTileType.Favorite].Any())
				return nowOnTvTiles;

			return categoryGroups[NowOnTvTileType.Favorite]
			       .Concat(categoryGroups[NowOnTvTileType.NotFavorite]);
		}

		private async Task<IDictionary<string, IEnumerable<IBannerTileModel>>> GetBannerSlotsAsync(
			IEnumerable<SectionContent> sections)
		{
			var tasksDictionary = new Dictionary<string, Task<IEnumerable<IBannerTileModel>>>();
			// Starts one creation task per banner section, keyed by slot codename; when two
			// sections share a codename, the later task replaces the earlier one in the
			// dictionary.
			foreach (var section in sections.Where(s => s.SectionType == SectionType.BannerSection))
				tasksDictionary[section.GetBannersResponse.Slot.Codename] =
					bannersFactory.CreateBannersAsync(section.GetBannersResponse.Banners,
					                                  section.GetBannersResponse.Slot);

			// Results are read only after every creation task has completed, so the Result calls
			// below do not block; an empty dictionary completes at once.
			await Task.WhenAll(tasksDictionary.Select(d => d.Value).ToList());

			return tasksDictionary.ToDictionary(d => d.Key, d => d.Value.Result);
		}
	}
}
