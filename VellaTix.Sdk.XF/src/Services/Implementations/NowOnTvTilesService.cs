/*
 * Builds and refreshes the "now on TV" channel tiles and groups them by the user's favourites.
 * Tiles come from the EPG tile connector. Each tile is mapped from its channel's programs and
 * tagged with the requested mobile layout kind. Loading tiles also queues a background program
 * fetch for a random moment before the next program starts. Progress updates re-map the next
 * program onto stream tiles only, and grouping reads the favourites stored in app data when it is
 * called.
 */
using AutoMapper;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Tiles.Models;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.Portable.Data;
using Belberel.Sdk.Portable.Extensions;
using Belberel.Sdk.XF.Services;
using Belberel.Sdk.XF.Services.Captive;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class NowOnTvTilesService : INowOnTvTilesService
    {
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IEpgTileApiConnector epgTileApiConnector;
        private readonly IMapper mapper;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly ITaskManager taskManager;

        public NowOnTvTilesService(
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IEpgTileApiConnector epgTileApiConnector,
            IMapper mapper,
            IPlayerManagerServiceXf playerManagerService,
            ITaskManager taskManager)
        {
            this.appDataContainer = appDataContainer;
            this.epgTileApiConnector = epgTileApiConnector;
            this.mapper = mapper;
            this.playerManagerService = playerManagerService;
            this.taskManager = taskManager;
        }

        public async Task<List<NowOnTvTileModel>> GetNowOnTvTilesAsync(
            string mobileLayoutKind,
            bool forceReload)
        {
            var assets = await epgTileApiConnector.GetNowOnTvTilesAsync();
            var nowOnTvTiles = assets.Select(a =>
            {
                // The asset's whole Programs collection is mapped into one tile model.
                var model = mapper.Map<NowOnTvTileModel>(a.Programs);
                model.MobileLayoutKind = mobileLayoutKind;
                return model;
            }).ToList();

            // Runs after mapping; it only queues work, so the returned tiles never wait on the
            // fetch.
            ScheduleFilterProgramsCache(assets);

            return nowOnTvTiles;
        }

        private void ScheduleFilterProgramsCache(IEnumerable<NowOnTvChannelDataModel> assets)
        {
            var channelsCodenames = assets.Select(a => a.Codename);

            // Shifting the reference time ten seconds ahead ignores programs that start within the
            // next ten seconds.
            var now = DateTimeOffset.Now.AddSeconds(10);
            var nextProgram = assets
                .SelectMany(a => a.Programs)
                .Where(p => p.Start > now)
                .OrderBy(p => p.Start)
                .FirstOrDefault();

            // When no channel has an upcoming program, nothing is scheduled.
            if (nextProgram == null)
            {
                return;
            }

            var duration = nextProgram.Start - now;

            // Gaps under ten seconds are skipped.
            if (duration < TimeSpan.FromSeconds(10))
            {
                return;
            }

            var durationInSeconds = Convert.ToInt32(duration.TotalSeconds);
            // Spreads the fetch randomly across the gap, and Next excludes its upper bound. For
            // example, a next start 60 seconds after now gives an offset of 0 to 59, so the fetch
            // runs before that program begins.
            var timeIntervalInSeconds = new Random().Next(0, durationInSeconds);

            var proposedStartDate = now.AddSeconds(timeIntervalInSeconds);

            taskManager.Schedule("FilterProgramsTask", proposedStartDate, new Func<Task>(async () =>
            {
                // The Select above is lazy, so the codenames are read from the assets only when
                // this task runs.
                await epgTileApiConnector.GetProgramsByChannelsAsync(channelsCodenames);

                return;
            }));
        }

        public async Task<IEnumerable<IBaseChannelData>> UpdateProgressAsync(
            IEnumerable<NowOnTvTileModel> nowOnTvTiles)
        {
            var channelsToUpdate = new List<NowOnTvTileModel>();
            // Progress is updated on every tile, but only tiles whose first asset is a stream are
            // kept and returned.
            channelsToUpdate.AddRange(
                nowOnTvTiles
                    .ToList()
                    .UpdateProgress() // We'll update local progress anyway
                    .Where(a => a.FirstAsset.AssetType == AssetType.Stream));

            var channelsCodenames = channelsToUpdate
                .Select(c => c.ChannelCodename)
                .ToList();

            // With no stream tiles, the connector is not called and an empty list is returned.
            if (channelsCodenames.Any())
            {
                var channelsNextPrograms = await epgTileApiConnector
                .GetNextProgramsForChannelsAsync<ProgramDataModel>(channelsCodenames)
                .ConfigureAwait(false);

                foreach (var channel in channelsToUpdate)
                {
                    // Updates the caller's tile objects in place with each channel's next program,
                    // looked up by codename.
                    mapper.Map(channelsNextPrograms[channel.ChannelCodename], channel);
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

        private NowOnTvTileType IsTileFavourite(NowOnTvTileModel tile, List<string> favoritesCodenames)
        {
            // A null or empty favourites list makes every tile NotFavorite.
            return favoritesCodenames?.FirstOrDefault(x => x == tile.ChannelCodename) == null
                ? NowOnTvTileType.NotFavorite
                : NowOnTvTileType.Favorite;
        }

        public ILookup<NowOnTvTileType, NowOnTvTileModel> GroupTilesByFavorite(IEnumerable<NowOnTvTileModel> tiles)
        {
            // Only favourites with content type "chn" count. They are ordered by where their
            // channel appears among the tiles, and a favourite missing from the tiles gets index
            // -1 and sorts first.
            var favoritesConfig = appDataContainer.Data.Favorites;

            // All channel codenames in order returned bu the tile endpoint
            var allChannelCodenames = tiles
                .Select(c => c.ChannelCodename)
                .ToList();

            // Favorite channel codenames in order set by the customer
            var favoritesCodenames = favoritesConfig?.Favorites
                .Where(f => f.ContentType == "chn")
                .Select(f => f.Codename)
                .OrderBy(x => allChannelCodenames.IndexOf(x))
                .ToList();

            // Sorting by index in the favourites list puts non-favourites (index -1) first in
            // their original order, because OrderBy is stable. The favourites follow in list
            // order. For example, tiles A,B,C,D with favourites C,A give tiles B,D,A,C, so the
            // lookup holds NotFavorite B,D and Favorite A,C.
            if (favoritesCodenames != null && favoritesCodenames.Any())
            {
                tiles = tiles
                    // Order tiles based on favorites codenames
                    // and all channel codenames if tile is not favorite
                    .OrderBy(x => favoritesCodenames.IndexOf(x.ChannelCodename));
            }

            return tiles.ToLookup(c => IsTileFavourite(c, favoritesCodenames));
        }
    }
}
