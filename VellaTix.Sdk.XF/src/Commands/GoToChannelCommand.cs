/*
 * Opens the TV guide for an asset's channel. It first syncs the channel's live data through the
 * repository, then checks that the channel exists in the local store. If it does, it sends an
 * analytics click tagged with the channel codename and navigates to TvGuideByChannels on the main
 * thread. The sync and lookup run on a thread-pool task; only the navigation goes back to the UI
 * thread.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToChannelCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        protected readonly IAnalyticsService analyticsService;
        protected readonly INavigationService navigationService;
        private readonly ILiveDataRepository liveDataRepository;
        private readonly ILiveDataDb liveDataDb;

        public GoToChannelCommand(
            IAnalyticsService analyticsService,
            INavigationService navigationService,
            ILiveDataRepository liveDataRepository,
            ILiveDataDb liveDataDb)
        {
            this.analyticsService = analyticsService;
            this.navigationService = navigationService;
            this.liveDataRepository = liveDataRepository;
            this.liveDataDb = liveDataDb;
        }

        public override Task ExecuteAsync(AssetLiveData parameter)
        {
            // The channel args are built from the asset's ChannelLiveData, and their Id and
            // Codename drive both the lookup and the analytics tag.
            var channelArgs = new BaseTileArgs(parameter.ChannelLiveData);

            // The returned task covers the whole sequence, so awaiting the command waits for the
            // sync, the lookup and the navigation.
            return Task.Run(async () =>
            {
                await liveDataRepository.SyncAssetsAsync(new[] {channelArgs}).ConfigureAwait(false);

                // The found handle is disposed when the lambda ends, which is after the
                // main-thread navigation finishes. If the record is missing after sync, the
                // command quietly does nothing.
                using var item = liveDataDb.Find<AssetLiveData>(channelArgs.Id);
                if (item.Item != null)
                {
                    analyticsService.SendEvent("Navigation", "Click", $"Channel|{channelArgs.Codename}");

                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        // The asset passed to navigation is looked up again inside the main-thread
                        // callback instead of being taken from the handle found on the worker
                        // thread.
                        var asset = liveDataDb.Find<AssetLiveData>(channelArgs.Id).Item;
                        await navigationService.NavigationPages
                            .NavigateToAsync("TvGuideByChannels", asset);
                    });
                }
            });
        }
    }
}
