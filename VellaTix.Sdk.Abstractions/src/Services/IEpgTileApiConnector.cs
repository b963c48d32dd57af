/*
 * Declares the asynchronous contract for EPG data: which days are available, channel lists,
 * programs returned singly or grouped into string-keyed lookups, now-on-TV tiles and catch-ups.
 * Every member returns a Task and accepts an optional CancellationToken. Several members come as
 * overload families, where the shorter forms leave out the day, the time window, the limit or the
 * reload flag. Generic overloads let the caller choose the result element type as any subtype of
 * ProgramDataModel or ChannelDataModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Tiles;
using Dordenor.Video.Epg.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IEpgTileApiConnector
    {
        /// <summary>
        /// One overload narrows the request to the given channel codenames and the other takes only
        /// a token.
        /// </summary>
        Task<AvailableDaysDataModel> GetAvailableDaysAsync(
            IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default);

        Task<AvailableDaysDataModel> GetAvailableDaysAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// The same generic result can be requested from TileIdTypePair values or, in the next
        /// overload, from BaseTileDataModel objects.
        /// </summary>
        Task<IEnumerable<TProgramDataModel>> GetProgramsAsync<TProgramDataModel>(
            IEnumerable<TileIdTypePair> programsInfo, CancellationToken cancellationToken = default)
            where TProgramDataModel : ProgramDataModel;

        Task<IEnumerable<TProgramDataModel>> GetProgramsAsync<TProgramDataModel>(
            IEnumerable<BaseTileDataModel> programsInfo, CancellationToken cancellationToken = default)
            where TProgramDataModel : ProgramDataModel;

        /// <summary>
        /// hasPlayableStream is a nullable bool, so callers can pass true, false or null alongside
        /// the forceReload flag.
        /// </summary>
        Task<IList<BaseTileDataModel>> GetBaseChannelsData(bool? hasPlayableStream, bool forceReload, CancellationToken cancellationToken = default);

        /// <summary>
        /// The three overloads add parameters in turn: includeHiddenInEpg alone, then a nullable
        /// hasPlayableStream, then forceReload.
        /// </summary>
        Task<IList<TChannelDataModel>> GetChannelsAsync<TChannelDataModel>(
            bool includeHiddenInEpg, CancellationToken cancellationToken = default)
            where TChannelDataModel : ChannelDataModel;

        Task<IList<TChannelDataModel>> GetChannelsAsync<TChannelDataModel>(
            bool includeHiddenInEpg, bool? hasPlayableStream, CancellationToken cancellationToken = default)
            where TChannelDataModel : ChannelDataModel;

        Task<IList<TChannelDataModel>> GetChannelsAsync<TChannelDataModel>(
            bool includeHiddenInEpg, bool? hasPlayableStream, bool forceReload, CancellationToken cancellationToken = default)
            where TChannelDataModel : ChannelDataModel;

        /// <summary>
        /// ILookup allows several programs under one key, and its indexer yields an empty sequence
        /// for a key that is absent.
        /// </summary>
        Task<ILookup<string, TProgramDataModel>> GetNextProgramsForChannelsAsync<TProgramDataModel>(
            IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default)
            where TProgramDataModel : ProgramDataModel;

        /// <summary>
        /// programsLimit is a nullable int that defaults to null.
        /// </summary>
        Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsWithLimitAsync(
            System.DateTimeOffset day, System.TimeSpan timeFrom, System.TimeSpan timeTo,
            IEnumerable<string> channelsCodenames, int? programsLimit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// The GetProgramsByChannelsAsync overloads drop trailing arguments in turn: the full day
        /// and time window, then day plus timeFrom, then day only, then codenames only. None of
        /// them takes a limit.
        /// </summary>
        Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(
            System.DateTimeOffset day, System.TimeSpan timeFrom, System.TimeSpan timeTo,
            IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default);
        Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(
            IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default);

        Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(
            System.DateTimeOffset day,
            IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default);

        Task<ILookup<string, BaseProgramDataModel>> GetProgramsByChannelsAsync(
            System.DateTimeOffset day,
            System.TimeSpan timeFrom,
            IEnumerable<string> channelsCodenames, CancellationToken cancellationToken = default);

        Task<IList<NowOnTvChannelDataModel>> GetNowOnTvTilesAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// sortDesc defaults to false, programSortOrderType to its enum default and programsLimit
        /// to null, so only the day, the time window and the codenames are required.
        /// </summary>
        Task<ILookup<string, BaseProgramDataModel>> GetCatchupsByChannelAsync(
            System.DateTimeOffset day, System.TimeSpan timeFrom, System.TimeSpan timeTo,
            IEnumerable<string> channelsCodenames, bool sortDesc = false,
            ProgramSortOrderType programSortOrderType = default,
            int? programsLimit = default, CancellationToken cancellationToken = default);
    }
}
