/*
 * Builds now-on-TV tiles from channel data fetched through the EPG tile connector, mapping each
 * channel's program list into a tile of the caller's chosen type. After building tiles it
 * schedules one background reload of programs for the same channels, at a random moment before the
 * next program starts. Channel tiles can later have their progress and next programs refreshed in
 * place, have their play flag cleared, or be split into favorite and non-favorite groups using the
 * favorites stored in app data.
 */
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models.Tiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
	public class NowOnTvTilesService : INowOnTvTilesService
	{
		private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
		private readonly IEpgTileApiConnector epgTileApiConnector;
		private readonly IMapper mapper;
        private readonly ITaskManager taskManager;

        public NowOnTvTilesService(
			IAppDataContainer<CalleLinAppData> appDataContainer,
			IEpgTileApiConnector epgTileApiConnector,
			IMapper mapper,
            ITaskManager taskManager)
		{
			this.appDataContainer = appDataContainer;
			this.epgTileApiConnector = epgTileApiConnector;
			this.mapper = mapper;
            this.taskManager = taskManager;
        }

		/// <summary>
		/// Tiles of a type that does not implement IEpgAssetPermissionModel are dropped by the
		/// final OfType filter, though they still count towards the scheduled reload.
		/// </summary>
		public async Task<IEnumerable<IEpgAssetPermissionModel>> GetNowOnTvTilesAsync<T>(string mobileLayoutKind, bool forceReload) where T : IBaseTileModel
		{
			var assets = await epgTileApiConnector.GetNowOnTvTilesAsync().ConfigureAwait(false);
			var tiles = assets.Select(a =>
			{
				var tile = mapper.Map<List<ProgramDataModel>, T>(a.Programs.ToList(), true);
				tile.MobileLayoutKind = mobileLayoutKind;
				return tile;
			}).ToList();
			ScheduleFilterProgramsCache(assets);
			return tiles.OfType<IEpgAssetPermissionModel>();
		}

		private void ScheduleFilterProgramsCache(IEnumerable<NowOnTvChannelDataModel> assets)
		{
			IEnumerable<string> channelsCodenames = assets.Select(a => a.Codename);
			// The reference point is ten seconds ahead, so programs starting within that margin
			// are ignored.
			var now = ServerTime.Now.AddSeconds(10);
			var firstProgram = assets.SelectMany(a => a.Programs).Where(p => p.Start > now).OrderBy(p => p.Start).FirstOrDefault();
			if (firstProgram == null)
			{
				return;
			}
			// For example, if the earliest later program starts 100 seconds after the reference
			// point, maxDelay is 100 and the task runs 0 to 99 seconds after it; gaps under ten
			// seconds schedule nothing.
			var diff = firstProgram.Start - now;
			if(diff < TimeSpan.FromSeconds(10))
			{
				return;
			}
			int maxDelay = Convert.ToInt32(diff.TotalSeconds);
			var r = new Random();
			int delay = r.Next(0, maxDelay);
			DateTimeOffset executeAt = now.AddSeconds(delay);
			// The codename sequence is lazy, so the assets are enumerated again only when the task
			// runs.
			taskManager.Schedule("FilterProgramsTask", executeAt, async () => await epgTileApiConnector.GetProgramsByChannelsAsync(channelsCodenames).ConfigureAwait(false));
        }

        public async Task<IEnumerable<IBaseChannelData>> UpdateProgressAsync(IEnumerable<NowOnTvTileModel> nowOnTvTiles)
        {
            var channelsToUpdate = new List<NowOnTvTileModel>();
            nowOnTvTiles.UpdateProgress();
            // Progress is updated on every tile, but only channel tiles are reloaded and returned.
            channelsToUpdate.AddRange(nowOnTvTiles.Where(a => a.FirstAsset.AssetType == Abstractions.Data.AssetType.Channel));

            var channelCodenames = channelsToUpdate.Select(c => c.ChannelCodename).ToList();
            if (channelCodenames.Count > 0)
            {
                // Get the programs for all channels
                var channelPrograms = await this.epgTileApiConnector.GetNextProgramsForChannelsAsync<ProgramDataModel>(channelCodenames).ConfigureAwait(false);

                // Apply the NOTV model transformations into each channel
                foreach (var channel in channelsToUpdate)
                {
                    // Maps the fetched programs onto the existing tile, changing it in place
                    // rather than creating a new one.
                    this.mapper.Map(channelPrograms[channel.ChannelCodename].ToList(), channel, true);
                }
            }

            return channelsToUpdate;
        }

        public void ClearChannelStatus(IEnumerable<NowOnTvTileModel> channelList)
        {
            foreach (var channel in channelList)
            {
                channel.CanPlay = false;
            }
        }

        private NowOnTvTileType IsTileFavourite(IEpgAssetPermissionModel tile, List<string> favoritesCodenames)
		{
			// A missing favorites list makes every tile NotFavorite.
			var foundTile = favoritesCodenames?.FirstOrDefault(x => x == tile.ChannelCodename);
			return foundTile == null
				? NowOnTvTileType.NotFavorite
				: NowOnTvTileType.Favorite;
		}

		public ILookup<NowOnTvTileType, IEpgAssetPermissionModel> GroupTilesByFavorite(IEnumerable<IEpgAssetPermissionModel> tiles)
		{
			var favoritesConfig = this.appDataContainer.Data.Favorites;
			var allChannelCodenames = tiles.Select(c => c.ChannelCodename).ToList();

			// Favorite codenames are sorted by where the channel appears among the tiles, and
			// codenames with no tile get -1 and sort first.
			var favoritesCodenames = favoritesConfig?
				.Favorites
				.Where(f => f.ContentType == "chn")?
				.Select(f => f.Codename)?
				.OrderBy(x => allChannelCodenames.IndexOf(x)).ToList();

			if (favoritesCodenames?.Count > 0)
			{
				// OrderBy is stable; tiles that are not favorites get index -1 and keep their
				// order ahead of favorites, while the lookup keeps this order inside each group.
				tiles = tiles.OrderBy(x => favoritesCodenames.IndexOf(x.ChannelCodename));
			}
			return tiles.ToLookup(c => IsTileFavourite(c, favoritesCodenames));
		}
	}
}
