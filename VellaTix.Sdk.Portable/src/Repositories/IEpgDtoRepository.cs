/*
 * Syncs and reads TV guide data: now-on-TV filter tiles, available days, channels, programs per
 * channel in a time window, and the grid for one selected day. The Sync methods return a bare
 * Task, while GetChannels returns its channels at once in a RealmItemPair and
 * GetProgramsByChannelsAsync returns tile args.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Repositories
{
    public interface IEpgDtoRepository
    {
        Task SyncFilterNowOnTvTilesAsync(CancellationToken cancellationToken = default);

        Task<GetTilesAvailableDaysResponse> GetAvailableDaysAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike the async calls here, this reads synchronously; the nullable hasPlayableStream
        /// lets callers pass no value.
        /// </summary>
        RealmItemPair<IList<IVellaTixChannelTileDto>> GetChannels(bool includeHiddenInEpg, bool? hasPlayableStream);

        Task SyncChannelsAsync(bool? hasPlayableStream, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sync and Get for programs take the same window, channel codenames, optional
        /// programsLimit and token.
        /// </summary>
        Task SyncProgramsByChannelsAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, IList<string> channelsCodenames, int? programsLimit = null, CancellationToken cancellationToken = default);

        Task<IList<BaseTileArgs>> GetProgramsByChannelsAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, IList<string> channelsCodenames, int? programsLimit = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// selectedDate defaults to null, and unlike the other async calls here this one takes no
        /// CancellationToken.
        /// </summary>
        Task SyncGridEpgForSelectedDayAsync(DateTimeOffset? selectedDate = null);
    }
}
