/*
 * Caches the programme guide's server answers in the tiles realm and then fetches the full tiles
 * those answers name. Each sync method calls the EpgTile API service and passes the response to
 * the response handler. Inside the handler's callback it writes a FilterChannelTilesDto or
 * FilterProgramDtoResult with update: true, so a newer answer replaces the older one under the
 * same key. The ids gathered in that callback go to the tiles repository's SyncTilesAsync only
 * after the handler returns, and only when there are any. SyncGridEpgForSelectedDayAsync chains
 * the steps: it syncs the channels, reads the stored channel list back, and asks for that day's
 * programmes of those channels.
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
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using IVellaTixChannelTileDto = VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles.IVellaTixChannelTileDto;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// The programme guide's answers (EpgTile service) kept in the tiles realm: the channel list
    /// (<see cref="FilterChannelTilesDto"/>), the programmes of each channel
    /// (<see cref="FilterProgramDtoResult"/>) and, through the tiles repository, the whole channel
    /// and programme tiles they name.
    /// </summary>
    public class EpgDtoRepository : IEpgDtoRepository
    {
        /// <summary>The key prefix of the Now on TV answer's programmes of a channel.</summary>
        public const string NowOnTvKey = "nowOnTv";

        /// <summary>How long a channel list is reused before it is asked for again.</summary>
        private static readonly TimeSpan ChannelsLifetime = TimeSpan.FromMinutes(30);

        /// <summary>
        /// Opens the tiles realm. Every method opens its own instance and disposes it, except
        /// GetChannels, which hands its realm to the caller.
        /// </summary>
        private readonly ITilesDtoDb tilesDtoDb;
        private readonly IEpgTileApiService epgTileApiService;
        private readonly ITilesDtoRepository tilesDtoRepository;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// The clock behind channel list expiry, the guide's default day and the day range's
        /// midnight.
        /// </summary>
        private readonly IServerTime serverTime;

        public EpgDtoRepository(ITilesDtoDb tilesDtoDb, IEpgTileApiService epgTileApiService, ITilesDtoRepository tilesDtoRepository,
            IResponseHandler responseHandler, IServerTime serverTime)
        {
            this.tilesDtoDb = tilesDtoDb;
            this.epgTileApiService = epgTileApiService;
            this.tilesDtoRepository = tilesDtoRepository;
            this.responseHandler = responseHandler;
            this.serverTime = serverTime;
        }

        public async Task SyncChannelsAsync(bool? hasPlayableStream, CancellationToken cancellationToken = default)
        {
            // The key depends on the filter, so the lists for true, false and null are cached
            // separately and never overwrite each other.
            var id = FilterChannelTilesDto.GetId(hasPlayableStream);
            List<BaseTileArgs> stored;
            // The ids are copied into plain BaseTileArgs inside this scope, so they stay usable
            // after the realm closes and across the awaits below.
            using (var realm = tilesDtoDb.GetRealm())
            {
                var dto = realm.Find<FilterChannelTilesDto>(id);
                // A missing or expired list leaves stored null, and that triggers the request. A
                // fresh list skips the server and only re-syncs its tiles.
                stored = dto == null || dto.IsExpired(serverTime.Now) ? null : dto.BaseChannels.Select(c => new BaseTileArgs(c.Id, c.Type)).ToList();
            }

            if (stored == null)
            {
                // Hidden and adult channels are always requested. GetChannels drops hidden ones
                // when it reads, so one cached list serves both views.
                var response = await epgTileApiService.FilterChannelTilesAsync(new FilterChannelTilesArgs
                {
                    HasPlayableStream = hasPlayableStream,
                    IncludeHiddenEpgChannels = true,
                    IncludeAdultChannels = true,
                }, cancellationToken).ConfigureAwait(false);
                // stored is set only inside this callback. If the callback does not run, stored
                // stays null and the tile sync below is skipped.
                await responseHandler.HandleAsync(response, () =>
                {
                    // Flattens the grouped tiles into one list and keeps the first tile of each
                    // id, in order. Groups [A, B] and [B, C] give A, B, C.
                    var channels = (response.ApiResponse.Channels ?? new List<GrouppedTiles>())
                        .SelectMany(g => g.Tiles ?? Array.Empty<BaseTileResult>())
                        .GroupBy(t => t.Id).Select(g => g.First()).ToList();
                    using var realm = tilesDtoDb.GetRealm();
                    realm.Write(() =>
                    {
                        // The list expires 30 minutes after the server clock's now. update: true
                        // then replaces the whole previous list stored under this id.
                        var dto = new FilterChannelTilesDto { Id = id, ExpirationTime = serverTime.Now.Add(ChannelsLifetime) };
                        foreach (var channel in channels)
                            dto.BaseChannels.Add(new BaseTileDto { Id = channel.Id, Type = channel.Type });
                        realm.Add(dto, update: true);
                    });
                    stored = channels.Select(c => new BaseTileArgs(c.Id, c.Type)).ToList();
                }).ConfigureAwait(false);
            }

            // A null or empty list skips the tile sync.
            if (stored?.Count > 0)
                await tilesDtoRepository.SyncTilesAsync(stored, cancellationToken: cancellationToken).ConfigureAwait(false);
        }

        /// <summary>The channels of the last channel list, in its order; channels hidden in the guide only when asked for.</summary>
        public RealmItemPair<IList<IVellaTixChannelTileDto>> GetChannels(bool includeHiddenInEpg, bool? hasPlayableStream)
        {
            // The realm is not disposed here. It travels in the RealmItemPair so the returned live
            // objects stay valid, and the caller must dispose the pair, as
            // SyncGridEpgForSelectedDayAsync does.
            var realm = tilesDtoDb.GetRealm();
            var dto = realm.Find<FilterChannelTilesDto>(FilterChannelTilesDto.GetId(hasPlayableStream));
            // Each stored id is looked up as a full channel tile, keeping the list's order. Ids
            // whose tile is not in the realm yet are dropped.
            IList<IVellaTixChannelTileDto> channels = (dto?.BaseChannels ?? new List<BaseTileDto>())
                .Select(c => realm.Find<VellaTixChannelTileDto>(c.Id))
                .Where(c => c != null && (includeHiddenInEpg || !c.HideInEpg))
                .Cast<IVellaTixChannelTileDto>()
                .ToList();
            return new RealmItemPair<IList<IVellaTixChannelTileDto>>(realm, channels);
        }

        public async Task SyncProgramsByChannelsAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, IList<string> channelsCodenames, int? programsLimit = null, CancellationToken cancellationToken = default)
        {
            // Runs the same fetch, store and tile sync, and discards the returned list.
            await GetProgramsByChannelsAsync(timeFrom, timeTo, channelsCodenames, programsLimit, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Asks for the programmes of the channels between the times, keeps each channel's answer
        /// and its whole programme tiles, and returns the programmes channel by channel, each
        /// channel's in time order. A failed call gives an empty list.
        /// </summary>
        public async Task<IList<BaseTileArgs>> GetProgramsByChannelsAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, IList<string> channelsCodenames, int? programsLimit = null, CancellationToken cancellationToken = default)
        {
            // For null or empty codenames this empty list is returned without calling the server.
            IList<BaseTileArgs> result = new List<BaseTileArgs>();
            if (channelsCodenames == null || channelsCodenames.Count == 0)
                return result;

            var response = await epgTileApiService.FilterProgramTilesAsync(new FilterProgramTilesArgs
            {
                From = timeFrom,
                To = timeTo,
                OrChannelCodenames = channelsCodenames,
                ProgramsLimit = programsLimit,
            }, cancellationToken).ConfigureAwait(false);
            await responseHandler.HandleAsync(response, () =>
            {
                // A missing programmes map counts as empty: nothing is stored and the result stays
                // empty.
                var programs = response.ApiResponse.Programs ?? new Dictionary<string, BaseProgramTileResultDto[]>();
                // Each channel's programmes are stored under its bare codename, together with the
                // requested range and limit.
                Store(programs.Select(p => (p.Key, p.Value)), new FilterProgramRange(timeTo, timeFrom, programsLimit));
                // The result follows the order of the codenames passed in, not the dictionary's
                // order. Each channel's programmes are sorted by From, and a missing type defaults
                // to "prg".
                result = channelsCodenames
                    .SelectMany(c => programs.TryGetValue(c, out var list) ? list.OrderBy(p => p.From) : Enumerable.Empty<BaseProgramTileResultDto>())
                    .Select(p => new BaseTileArgs(p.Id, p.Type ?? "prg"))
                    .ToList();
            }).ConfigureAwait(false);

            // The tile sync runs after the handler returns, so the stored lists are already
            // written when the tiles are fetched.
            if (result.Count > 0)
                await tilesDtoRepository.SyncTilesAsync(result, cancellationToken: cancellationToken).ConfigureAwait(false);
            return result;
        }

        public async Task<GetTilesAvailableDaysResponse> GetAvailableDaysAsync(CancellationToken cancellationToken = default)
        {
            // Nothing is cached here. result stays null unless the handler runs the callback.
            var response = await epgTileApiService.GetAvailableDaysAsync(new GetTilesAvailableDaysArgs(), cancellationToken).ConfigureAwait(false);
            GetTilesAvailableDaysResponse result = null;
            await responseHandler.HandleAsync(response, () => result = response.ApiResponse).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// Keeps the Now on TV answer: the channels in the server's order (under the key
        /// <see cref="NowOnTvKey"/>) and each channel's programmes now and next, with their tiles.
        /// </summary>
        public async Task SyncFilterNowOnTvTilesAsync(CancellationToken cancellationToken = default)
        {
            var response = await epgTileApiService.FilterNowOnTvTilesAsync(new FilterNowOnTvTilesArgs(), cancellationToken).ConfigureAwait(false);
            var tiles = new List<BaseTileArgs>();
            await responseHandler.HandleAsync(response, () =>
            {
                var channels = response.ApiResponse.Channels ?? new List<NowOnTvChannelDto>();
                using (var realm = tilesDtoDb.GetRealm())
                {
                    realm.Write(() =>
                    {
                        // The channel order goes under the fixed NowOnTvKey. Unlike
                        // SyncChannelsAsync, each entry also keeps the channel's Codename and
                        // OriginEntityId.
                        var dto = new FilterChannelTilesDto { Id = NowOnTvKey, ExpirationTime = serverTime.Now };
                        foreach (var channel in channels)
                            dto.BaseChannels.Add(new BaseTileDto { Id = channel.Id, Type = channel.Type, Codename = channel.Codename, OriginEntityId = channel.OriginEntityId });
                        realm.Add(dto, update: true);
                    });
                }
                // Each channel's programmes are keyed "nowOnTv." plus its codename, so they do not
                // replace the guide's entry stored under the bare codename. No time range is
                // attached.
                Store(channels.Select(c => (NowOnTvKey + "." + c.Codename, (c.Programs ?? new List<BaseProgramTileResultDto>()).ToArray())), null);
                // Channel tiles are synced along with their programmes. A missing type defaults to
                // "chn".
                tiles.AddRange(channels.Select(c => new BaseTileArgs(c.Id, c.Type ?? "chn")));
                // All channels' programmes follow the channels in one flat list. A missing type
                // defaults to "prg".
                tiles.AddRange(channels.SelectMany(c => c.Programs ?? new List<BaseProgramTileResultDto>()).Select(p => new BaseTileArgs(p.Id, p.Type ?? "prg")));
            }).ConfigureAwait(false);

            if (tiles.Count > 0)
                await tilesDtoRepository.SyncTilesAsync(tiles, cancellationToken: cancellationToken).ConfigureAwait(false);
        }

        /// <summary>The channels and the programmes of the whole day (today when no date is given).</summary>
        public async Task SyncGridEpgForSelectedDayAsync(DateTimeOffset? selectedDate = null)
        {
            // Refreshes or reuses the unfiltered channel list, so the codenames read next are
            // current.
            await SyncChannelsAsync(null).ConfigureAwait(false);
            IList<string> codenames;
            // Hidden channels are left out. The codenames are copied before the pair, and with it
            // the realm, is disposed.
            using (var pair = GetChannels(false, null))
                codenames = pair.Item.Select(c => c.Codename).ToList();
            // Local midnight of the chosen day, or of today. A local time of 14:30 gives 00:00
            // that day, and the range runs 24 hours to the next midnight.
            var from = new DateTimeOffset((selectedDate ?? serverTime.Now).LocalDateTime.Date);
            await SyncProgramsByChannelsAsync(from, from.AddDays(1), codenames).ConfigureAwait(false);
        }

        /// <summary>
        /// Writes all entries in one transaction. Each entry is replaced whole through update:
        /// true, so old programmes never pile up under a key, and a null list is stored as empty.
        /// </summary>
        private void Store(IEnumerable<(string Key, BaseProgramTileResultDto[] Programs)> programs, FilterProgramRange range)
        {
            using var realm = tilesDtoDb.GetRealm();
            realm.Write(() =>
            {
                foreach (var (key, list) in programs)
                {
                    var dto = new FilterProgramDtoResult { ChannelCodename = key };
                    foreach (var program in list ?? Array.Empty<BaseProgramTileResultDto>())
                        dto.BasePrograms.Add(program);
                    // The Now on TV path passes a null range, so its entries carry no time range.
                    if (range != null)
                        dto.TimeRanges.Add(range);
                    realm.Add(dto, update: true);
                }
            });
        }
    }
}
