/*
 * Builds programme-guide data in two steps. FilterChannelsAsync and FilterProgramsAsync ask the
 * EpgTile endpoints which channels or programmes match, and only keep the id, type, codename and
 * times. The full models are then fetched in one batch through tilesApiConnector and matched back
 * by id. Channel tiles are cached in channelsCache, keyed by the filter flags, and guarded by
 * channelsLock. Every request goes through responseHandler.HandleAsync, and the result is filled
 * only inside its callback, so the initial value is what comes back when the callback does not
 * run. Times are built from the day's midnight at the day's own offset, and ServerTime.Now
 * supplies "now".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using EpgProgramSortOrderType = Dordenor.Video.Epg.Messages.ProgramSortOrderType;
using ProgramSortOrderType = VellaTix.Sdk.Abstractions.Contracts.Messages.ProgramSortOrderType;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The programme guide over the EpgTile endpoints: the endpoints name the channels and programmes
    /// (id, type, codename, times), and the full tiles come from <see cref="ITilesApiConnector"/> (which
    /// caches them). Days are calendar days in server time; a time window runs from the day's midnight
    /// plus timeFrom to midnight plus timeTo, and a programme belongs to it when it overlaps it.
    /// Channel lists are kept in memory per (hidden channels, playable stream) until forceReload.
    /// A failed request gives an empty result (the response handler reports the error).
    /// </summary>
    public class EpgTileApiConnector : IEpgTileApiConnector
    {
        /// <summary>How far ahead the next programmes of a channel are looked for.</summary>
        public static readonly TimeSpan NextProgramsWindow = TimeSpan.FromDays(1);

        private readonly IEpgTileApiService epgTileApiService;
        private readonly ITilesApiConnector tilesApiConnector;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// Holds the full channel tiles for each (includeHiddenInEpg, hasPlayableStream) pair. A
        /// null hasPlayableStream is a key of its own, so (false, null), (false, true) and (false,
        /// false) are three separate entries. The lists are stored before any filtering by type.
        /// </summary>
        private readonly Dictionary<(bool, bool?), IList<BaseTileDataModel>> channelsCache = new();
        /// <summary>
        /// A single-permit semaphore, held across the fetch, so only one caller reads or fills
        /// channelsCache at a time. Concurrent callers with the same key then wait and reuse the
        /// list the first caller stored, instead of each fetching it.
        /// </summary>
        private readonly SemaphoreSlim channelsLock = new(1, 1);

        public EpgTileApiConnector(IEpgTileApiService epgTileApiService, ITilesApiConnector tilesApiConnector, IResponseHandler responseHandler)
        {
            this.epgTileApiService = epgTileApiService;
            this.tilesApiConnector = tilesApiConnector;
            this.responseHandler = responseHandler;
        }

        public Task<AvailableDaysDataModel> GetAvailableDaysAsync(CancellationToken cancellationToken = default)
            => GetAvailableDaysAsync(Enumerable.Empty<string>(), cancellationToken);

        public async Task<AvailableDaysDataModel> GetAvailableDaysAsync(IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
        {
            // A null channel list is sent as an empty array.
            var response = await epgTileApiService.GetAvailableDaysAsync(new GetTilesAvailableDaysArgs
            {
                OrChannelCodenames = channelsCodenames?.ToArray() ?? Array.Empty<string>(),
            }, cancellationToken).ConfigureAwait(false);

            AvailableDaysDataModel result = null;
            // result stays null when the handler does not run the callback, so callers can receive
            // null.
            await responseHandler.HandleAsync(response, () =>
            {
                result = new AvailableDaysDataModel { From = response.ApiResponse.From, To = response.ApiResponse.To };
            }).ConfigureAwait(false);
            return result;
        }

        public Task<IEnumerable<TProgramDataModel>> GetProgramsAsync<TProgramDataModel>(IEnumerable<BaseTileDataModel> programsInfo, CancellationToken cancellationToken = default)
            where TProgramDataModel : ProgramDataModel
            => GetProgramsAsync<TProgramDataModel>(programsInfo?.Select(p => new TileIdTypePair(p)), cancellationToken);

        /// <summary>
        /// Null or empty input returns an empty sequence without any request.
        /// </summary>
        public async Task<IEnumerable<TProgramDataModel>> GetProgramsAsync<TProgramDataModel>(IEnumerable<TileIdTypePair> programsInfo, CancellationToken cancellationToken = default)
            where TProgramDataModel : ProgramDataModel
        {
            var pairs = programsInfo?.ToList();
            if (pairs == null || pairs.Count == 0)
                return Enumerable.Empty<TProgramDataModel>();

            var tiles = await tilesApiConnector.GetTilesAsync(pairs, cancellationToken).ConfigureAwait(false);
            // Tiles that are not TProgramDataModel are dropped by OfType, and a null answer gives
            // an empty list.
            return tiles?.OfType<TProgramDataModel>().ToList() ?? new List<TProgramDataModel>();
        }

        /// <summary>
        /// Always asks the server, bypassing channelsCache, and excludes channels hidden in the
        /// guide. It returns new objects that carry only the id, type, origin id and codename.
        /// </summary>
        public async Task<IList<BaseTileDataModel>> GetBaseChannelsData(bool? hasPlayableStream, bool forceReload, CancellationToken cancellationToken = default)
        {
            var channels = await FilterChannelsAsync(false, hasPlayableStream, cancellationToken).ConfigureAwait(false);
            return channels.Select(c => new BaseTileDataModel { Id = c.Id, Type = c.Type, OriginEntityId = c.OriginEntityId, Codename = c.Codename }).ToList();
        }

        public Task<IList<TChannelDataModel>> GetChannelsAsync<TChannelDataModel>(bool includeHiddenInEpg, CancellationToken cancellationToken = default)
            where TChannelDataModel : ChannelDataModel
            => GetChannelsAsync<TChannelDataModel>(includeHiddenInEpg, null, false, cancellationToken);

        public Task<IList<TChannelDataModel>> GetChannelsAsync<TChannelDataModel>(bool includeHiddenInEpg, bool? hasPlayableStream, CancellationToken cancellationToken = default)
            where TChannelDataModel : ChannelDataModel
            => GetChannelsAsync<TChannelDataModel>(includeHiddenInEpg, hasPlayableStream, false, cancellationToken);

        public async Task<IList<TChannelDataModel>> GetChannelsAsync<TChannelDataModel>(bool includeHiddenInEpg, bool? hasPlayableStream, bool forceReload, CancellationToken cancellationToken = default)
            where TChannelDataModel : ChannelDataModel
        {
            var key = (includeHiddenInEpg, hasPlayableStream);
            IList<BaseTileDataModel> channels;
            await channelsLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // With no cached list for the key, or with forceReload set, the channel ids are
                // fetched and then the full tiles in one batch. With no channels found, the tile
                // request is skipped.
                if (forceReload || !channelsCache.TryGetValue(key, out channels))
                {
                    var found = await FilterChannelsAsync(includeHiddenInEpg, hasPlayableStream, cancellationToken).ConfigureAwait(false);
                    channels = found.Count == 0
                        ? new List<BaseTileDataModel>()
                        : await tilesApiConnector.GetTilesAsync(found.Select(c => new TileIdTypePair(c.Id, c.Type)).ToList(), cancellationToken).ConfigureAwait(false)
                          ?? new List<BaseTileDataModel>();
                    // An empty answer (or a failed request) is not kept, so the next call asks again.
                    if (channels.Count > 0)
                        channelsCache[key] = channels;
                }
            }
            finally
            {
                channelsLock.Release();
            }
            // Runs after the lock is released. The list is new, but its models are the cached
            // objects, so changes made to them are seen by later callers.
            return channels.OfType<TChannelDataModel>().ToList();
        }

        public async Task<ILookup<string, TProgramDataModel>> GetNextProgramsForChannelsAsync<TProgramDataModel>(IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
            where TProgramDataModel : ProgramDataModel
        {
            // The programme on air (it overlaps "now") comes first, then the next one.
            var now = ServerTime.Now;
            // Looks from now to one day ahead, sorted by start date ascending, with a programmes
            // limit of 2.
            var programs = await FilterProgramsAsync(now, now + NextProgramsWindow, channelsCodenames, 2, ProgramSortOrderType.StartDate, false, cancellationToken).ConfigureAwait(false);
            var full = await GetProgramsAsync<TProgramDataModel>(programs.Select(p => new TileIdTypePair(p.Id, p.Type)), cancellationToken).ConfigureAwait(false);
            // Duplicate ids are reduced to their first model, so ToDictionary cannot throw on a
            // repeated tile.
            var byId = full.GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First());
            return programs
                .Where(p => byId.ContainsKey(p.Id))
                .Select(p => { var model = byId[p.Id]; model.ChannelCodename = p.ChannelCodename; return model; })
                .ToLookup(p => p.ChannelCodename);
        }

        public async Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsWithLimitAsync(DateTimeOffset day, TimeSpan timeFrom, TimeSpan timeTo, IEnumerable<string> channelsCodenames, int? programsLimit = default, CancellationToken cancellationToken = default)
        {
            // Midnight keeps the day's offset. With day 15:40 +02:00, timeFrom 6h and timeTo 12h,
            // the window runs from 06:00 to 12:00 +02:00 on that day.
            var midnight = Midnight(day);
            var programs = await FilterProgramsAsync(midnight + timeFrom, midnight + timeTo, channelsCodenames, programsLimit, ProgramSortOrderType.StartDate, false, cancellationToken).ConfigureAwait(false);
            // A channel with no programmes is simply absent, and indexing the lookup with its
            // codename gives an empty sequence.
            return programs.ToLookup(p => p.ChannelCodename);
        }

        public Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(DateTimeOffset day, TimeSpan timeFrom, TimeSpan timeTo, IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
            => GetProgramsByChannelsWithLimitAsync(day, timeFrom, timeTo, channelsCodenames, null, cancellationToken);

        public Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
            => GetProgramsByChannelsAsync(ServerTime.Now, channelsCodenames, cancellationToken);

        /// <summary>
        /// A whole calendar day: from midnight to the next midnight.
        /// </summary>
        public Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(DateTimeOffset day, IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
            => GetProgramsByChannelsAsync(day, TimeSpan.Zero, TimeSpan.FromDays(1), channelsCodenames, cancellationToken);

        public Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(DateTimeOffset day, TimeSpan timeFrom, IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
            => GetProgramsByChannelsAsync(day, timeFrom, TimeSpan.FromDays(1), channelsCodenames, cancellationToken);

        public async Task<IList<NowOnTvChannelDataModel>> GetNowOnTvTilesAsync(CancellationToken cancellationToken = default)
        {
            // If the callback does not run, channels stays an empty list and an empty result is
            // returned.
            var response = await epgTileApiService.FilterNowOnTvTilesAsync(new FilterNowOnTvTilesArgs(), cancellationToken).ConfigureAwait(false);
            var channels = new List<NowOnTvChannelDto>();
            await responseHandler.HandleAsync(response, () =>
            {
                channels = response.ApiResponse.Channels ?? new List<NowOnTvChannelDto>();
            }).ConfigureAwait(false);

            var programPairs = channels.SelectMany(c => c.Programs ?? new List<BaseProgramTileResultDto>())
                .Select(p => new TileIdTypePair(p.Id, p.Type)).ToList();
            // One tile request covers the programmes of all channels at once.
            var full = (await GetProgramsAsync<ProgramDataModel>(programPairs, cancellationToken).ConfigureAwait(false))
                .GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First());

            // Every channel from the response appears in the result, with an empty programme list
            // when none of its programmes resolved.
            return channels.Select(c => new NowOnTvChannelDataModel
            {
                Codename = c.Codename,
                Programs = (c.Programs ?? new List<BaseProgramTileResultDto>())
                    .Where(p => full.ContainsKey(p.Id))
                    .Select(p => { var model = full[p.Id]; model.ChannelCodename = c.Codename; return model; })
                    .ToList(),
            }).ToList<NowOnTvChannelDataModel>();
        }

        public async Task<ILookup<string, BaseProgramDataModel>> GetCatchupsByChannelAsync(DateTimeOffset day, TimeSpan timeFrom, TimeSpan timeTo, IEnumerable<string> channelsCodenames, bool sortDesc = false, EpgProgramSortOrderType programSortOrderType = default, int? programsLimit = default, CancellationToken cancellationToken = default)
        {
            // Catch-ups are the programmes of the window that have ended; the limit counts ended ones only.
            var midnight = Midnight(day);
            var now = ServerTime.Now;
            var to = midnight + timeTo;
            // Clamps the window end to now. With a window ending at 24:00 and now at 15:00, the
            // end becomes 15:00. If timeFrom is also after now, the window is empty and
            // FilterProgramsAsync sends no request.
            if (to > now)
                to = now;
            // The two sort-order enums are converted by their numeric value.
            var programs = await FilterProgramsAsync(midnight + timeFrom, to, channelsCodenames, null, (ProgramSortOrderType)(int)programSortOrderType, sortDesc, cancellationToken).ConfigureAwait(false);
            return programs
                .Where(p => p.Stop <= now)
                .GroupBy(p => p.ChannelCodename)
                .SelectMany(g => programsLimit > 0 ? g.Take(programsLimit.Value) : g)
                .ToLookup(p => p.ChannelCodename);
        }

        /// <summary>
        /// Drops the time of day but keeps the offset, with no conversion to another time zone.
        /// </summary>
        private static DateTimeOffset Midnight(DateTimeOffset day) => new DateTimeOffset(day.Date, day.Offset);

        private async Task<IList<VellaTix.Sdk.Abstractions.Contracts.Messages.BaseTileResult>> FilterChannelsAsync(bool includeHiddenInEpg, bool? hasPlayableStream, CancellationToken cancellationToken)
        {
            var response = await epgTileApiService.FilterChannelTilesAsync(new FilterChannelTilesArgs
            {
                GroupBy = ChannelGroupingType.None,
                SortOrder = ChannelSortOrderType.OrderNumber,
                IncludeHiddenEpgChannels = includeHiddenInEpg,
                HasPlayableStream = hasPlayableStream,
            }, cancellationToken).ConfigureAwait(false);

            var result = new List<VellaTix.Sdk.Abstractions.Contracts.Messages.BaseTileResult>();
            await responseHandler.HandleAsync(response, () =>
            {
                // Flattens the groups and keeps the first tile of each id, so a channel listed in
                // several groups appears once, in the order it first appeared.
                result = (response.ApiResponse.Channels ?? new List<GrouppedTiles>())
                    .SelectMany(g => g.Tiles ?? Array.Empty<VellaTix.Sdk.Abstractions.Contracts.Messages.BaseTileResult>())
                    .GroupBy(t => t.Id).Select(g => g.First())
                    .ToList();
            }).ConfigureAwait(false);
            return result;
        }

        /// <summary>The programmes of the channels overlapping [from, to], as base data in the server's order.</summary>
        private async Task<IList<BaseProgramDataModel>> FilterProgramsAsync(DateTimeOffset from, DateTimeOffset to, IEnumerable<string> channelsCodenames,
            int? programsLimit, ProgramSortOrderType sortOrder, bool sortDesc, CancellationToken cancellationToken)
        {
            var result = new List<BaseProgramDataModel>();
            // An empty or reversed window returns an empty list without calling the server.
            if (to <= from)
                return result;

            var response = await epgTileApiService.FilterProgramTilesAsync(new FilterProgramTilesArgs
            {
                From = from,
                To = to,
                OrChannelCodenames = channelsCodenames?.ToList() ?? new List<string>(),
                ProgramsLimit = programsLimit,
                SortOrder = sortOrder,
                SortDesc = sortDesc,
            }, cancellationToken).ConfigureAwait(false);

            await responseHandler.HandleAsync(response, () =>
            {
                // The response maps each channel codename to its programmes; a null map or a null
                // array adds nothing.
                foreach (var channel in response.ApiResponse.Programs ?? new Dictionary<string, BaseProgramTileResultDto[]>())
                {
                    foreach (var program in channel.Value ?? Array.Empty<BaseProgramTileResultDto>())
                    {
                        // The programme's From and To become Start and Stop, and the dictionary
                        // key becomes ChannelCodename.
                        result.Add(new BaseProgramDataModel
                        {
                            Id = program.Id,
                            Type = program.Type,
                            OriginEntityId = program.OriginEntityId,
                            Codename = program.Codename,
                            ChannelCodename = channel.Key,
                            Start = program.From,
                            Stop = program.To,
                        });
                    }
                }
            }).ConfigureAwait(false);
            return result;
        }
    }
}
