/*
 * Shows the user's favourites as poster tiles, filtered by the content types allowed in app
 * settings. The constructor subscribes to the "ToggleFavorite" message, so each favourite toggle
 * triggers a full reload. OnAppearingAsync reloads and then renews that subscription, and
 * OnDisappearingAsync removes it. Each reload first syncs the favourites playlist from the server
 * and reads its dictionary. It then syncs live data for the matching tiles and replaces
 * Model.Items on the main thread.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class FavoritesViewModel : BaseController<FavoritesModel>, IAppearingAsync, IDisappearingAsync
    {
        #region Members

        private readonly ILiveDataRepository liveDataRepository;
        private readonly IPlaylistDtoRepository playlistDtoRepository;
        private readonly ILiveDataDb liveDataDb;
        private readonly IToastService toastService;
        private readonly IStringsService stringsService;
        private readonly ISettingsManager settingsManager;

        #endregion

        #region Constructor

        public FavoritesViewModel(ILiveDataRepository liveDataRepository, IPlaylistDtoRepository playlistDtoRepository,
            ILiveDataDb liveDataDb, IToastService toastService, IStringsService stringsService,
            ISettingsManager settingsManager)
        {
            this.liveDataRepository = liveDataRepository;
            this.playlistDtoRepository = playlistDtoRepository;
            this.liveDataDb = liveDataDb;
            this.toastService = toastService;
            this.stringsService = stringsService;
            this.settingsManager = settingsManager;

            SetCommands();
            SetupLayout();

            // The reload is pushed onto a background task so the message sender is not held up
            // while the server sync runs.
            MessagingCenter.Subscribe<ToggleFavoriteCommand>(this, "ToggleFavorite", async _ => await Task.Run(LoadDataAsync).ConfigureAwait(false));
        }

        #endregion

        #region Public methods

        public async Task OnAppearingAsync()
        {
            await Task.Run(LoadDataAsync).ConfigureAwait(false);
            // Unsubscribing before subscribing again keeps at most one handler registered for this
            // instance, so one toggle does not start several reloads.
            MessagingCenter.Unsubscribe<ToggleFavoriteCommand>(this, "ToggleFavorite");
            MessagingCenter.Subscribe<ToggleFavoriteCommand>(this, "ToggleFavorite", async _ => await Task.Run(LoadDataAsync).ConfigureAwait(false));
        }

        public async Task OnDisappearingAsync()
        {
            await Task.Run(() => MessagingCenter.Unsubscribe<ToggleFavoriteCommand>(this, "ToggleFavorite")).ConfigureAwait(false);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The favourites list is rebuilt on every call, never merged with earlier results. All
        /// three exits shown here (missing dictionary, no matching tiles, normal completion) call
        /// FinishDataLoad. The finally block disposes the realm/DTO pair however the try block
        /// ends.
        /// </summary>
        private async Task LoadDataAsync()
        {
            StartDataLoad();

            // update favorites info from server
            await playlistDtoRepository.SyncContentListAsync(PlaylistType.Favourites);

            var realmDtoItemPair = playlistDtoRepository.GetContentListDto(PlaylistType.Favourites);
            try
            {
                var playlistDict = realmDtoItemPair.Item?.PlaylistDictionary;
                // A missing dictionary is treated as a failure: a toast is shown and
                // the load is finished on this path.
                if (playlistDict == null)
                {
                    toastService.ShowToast(stringsService.Format("sdk.generalErrorTryAgain"));
                    FinishDataLoad();
                    return;
                }

                // When this setting is missing or is not a JSON container, the array is null and
                // no tile passes the filter below. The load then ends on the "no results" path.
                var favouritesContentTypes = (settingsManager.GetSetting("VellaTix.Pages.FavouritesContentTypes") as JContainer)?.ToObject<string[]>();
                // Only tiles whose Type appears in the configured list are kept. For example, with
                // ["movie"] configured, a favourite of type "series" is dropped.
                var ids = playlistDict.Values.Select(x => new BaseTileArgs(x))
                    .Where(tile => favouritesContentTypes?.Any() == true && favouritesContentTypes.Contains(tile.Type))
                    .ToArray();

                if (!ids.Any())
                {
                    // The collection is bound to the UI, so it is cleared on the main thread and
                    // not on the background thread that runs this method.
                    MainThread.BeginInvokeOnMainThread(() => Model.Items?.Clear());
                    toastService.ShowToast(stringsService.Format("sdk.favouritesNoResults"));
                    FinishDataLoad();
                    return;
                }

                // Live data must be synced before the lookup below, because FindMany reads the
                // local store that this call fills.
                await liveDataRepository.SyncAssetsAsync(ids).ConfigureAwait(false);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    var data = liveDataDb.FindMany<AssetLiveData>(ids).Item;
                    // The first successful load creates the collection. Later loads clear it and
                    // refill it in place, so the bound view keeps the same instance. If both the
                    // collection and the data are null, nothing changes.
                    if (Model.Items == null && data != null)
                        Model.Items = new System.Collections.ObjectModel.ObservableCollection<AssetLiveData>(data);
                    else
                    {
                        Model.Items?.Clear();
                        if (data != null)
                            Model.Items.AddRange(data);
                    }
                });
                FinishDataLoad();
            }
            finally
            {
                realmDtoItemPair?.Dispose();
            }
        }

        private void SetupLayout()
        {
            Model.TemplateSelector = new AssetPosterCollectionTemplateSelector();
            // The number of posters per row comes from the "CollectionPosterItemsPerRow"
            // application resource.
            Model.ItemsPerRow = Application.Current.Resources.GetResourceOrDefault<int>("CollectionPosterItemsPerRow");
        }

        #endregion
    }
}
