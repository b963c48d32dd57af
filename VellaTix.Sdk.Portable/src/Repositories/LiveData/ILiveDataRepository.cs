using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    /// <summary>
    /// Fills the live data realm from the backend (through the DTO repositories) and returns the
    /// ids of what it stored, for the pages to read with ILiveDataDb.
    /// </summary>
    public interface ILiveDataRepository
    {
        Task SyncAssetsAsync(IEnumerable<BaseTileArgs> args, CancellationToken cancellationToken = default);

        Task<IList<BaseTileArgs>> SyncFilterTilesAsync(FilterTilesV2Args args, PaginationModel paginationModel);

        Task<IList<BaseTileArgs>> SyncToplistTilesAsync(string toplistCodename);

        Task SyncSeriesDetailsAsync(string assetId, bool forceUpdate = false);

        Task<IList<BaseTileArgs>> SyncProgramsByChannelsAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, IList<string> channelsCodenames, int? programsLimit = null, CancellationToken cancellationToken = default);

        Task<IList<string>> SyncChannelsAsync(bool? hasPlayableStream, CancellationToken cancellationToken = default);

        Task SyncNowOnTvPageAsync();

        Task SyncListOfListAsync(string listOfListsCodename, CancellationToken cancellationToken = default);

        /// <summary>
        /// Loads the next page of the list of lists; true once the last page is loaded.
        /// </summary>
        Task<bool> IncrementalLoadListOfListsAsync(string listOfListsCodename);
    }
}
