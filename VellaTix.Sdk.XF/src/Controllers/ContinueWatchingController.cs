/*
 * Refreshes the continue-watching list each time the screen appears. It syncs the stored
 * continue-contents record, turns each of its entries into tile arguments, syncs live data for
 * those assets, and then fills the model's tiles from the local live-data store on the main
 * thread. StartDataLoad and FinishDataLoad bracket the work, and IsLoaded limits the start call to
 * the first appearance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.Models;
using Xamarin.Essentials;
namespace VellaTix.Sdk.XF.Controllers
{
    public class ContinueWatchingController : BaseController<ContinueWatchingModel>, IAppearingAsync
    {
        private readonly ILiveDataRepository liveDataRepository;
        private readonly ITilesDtoDb tilesDtoDb;
        private readonly ILiveDataDb liveDataDb;
        private readonly ITilesDtoRepository tilesDtoRepository;

        public ContinueWatchingController(ILiveDataRepository liveDataRepository, ITilesDtoDb tilesDtoDb, ILiveDataDb liveDataDb, ITilesDtoRepository tilesDtoRepository) : base()
        {
            this.liveDataRepository = liveDataRepository;
            this.tilesDtoDb = tilesDtoDb;
            this.liveDataDb = liveDataDb;
            this.tilesDtoRepository = tilesDtoRepository;
        }

        public async Task OnAppearingAsync()
        {
            if (!IsLoaded)
                 StartDataLoad(true);

            await tilesDtoRepository.SyncContinueContentsAsync()
                   .ConfigureAwait(false);

            // The record is looked up with the type's own name as the key, and the using
            // declaration disposes the lookup when the method returns.
            using var result = tilesDtoDb.Find<GetContinueContentsDto>(nameof(GetContinueContentsDto));

            // This is null when no record is cached. In that case the asset sync and the tile
            // update are skipped, but the load is still finished and marked as loaded.
            var args = result.Item?.ContinueDictionary.Values.Select(x => new BaseTileArgs(x)).ToList();
            if (args is not null)
            {
                await liveDataRepository.SyncAssetsAsync(args)
                    .ConfigureAwait(false);

                // After ConfigureAwait(false) the code may be running on a background thread, so
                // the store read and the model update are queued to the main thread. The queued
                // call is not awaited, so FinishDataLoad and IsLoaded can run before Tiles is
                // assigned.
                MainThread.BeginInvokeOnMainThread(ShowCachedItems);

                void ShowCachedItems()
                {
                    var tiles = liveDataDb.GetRealm()
                                                .FindMany<AssetLiveData>(args);

                    Model.Tiles = new(tiles);
                }
            }
            FinishDataLoad();
            IsLoaded = true;
        }
    }
}
