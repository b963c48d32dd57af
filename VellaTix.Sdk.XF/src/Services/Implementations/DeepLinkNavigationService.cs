/*
 * Turns an incoming deep link into an app page navigation. Only the "audition" action with an "id"
 * parameter is handled. That case picks the configured default asset page key, or "NewAsset" on
 * tablets when the id contains "ser". On a match it first syncs that single asset through the
 * live-data repository. Then it waits until the app is loaded and navigates to the page with the
 * id. The returned flag tells the caller whether the link was handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class DeepLinkNavigationService : IDeepLinkNavigationService
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly INavigationService navigationService;
        private readonly Lazy<ILiveDataRepository> liveDataRepositoryLazy;

        public DeepLinkNavigationService(IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,  INavigationService navigationService, Lazy<ILiveDataRepository> liveDataRepositoryLazy)
        {
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.liveDataRepositoryLazy = liveDataRepositoryLazy;
        }

        public async Task<bool> NavigateToAsync(DeepLinkData deeplink)
        {
            bool isSuccess = false;
            string pageKey = string.Empty;
            string id = string.Empty;

            // Because of short-circuiting, the lookup runs only for the "audition" action. If the
            // action differs or "id" is missing, isSuccess stays false and nothing else happens.
            if (deeplink.Action == "audition" && deeplink.Params.TryGetValue("id", out id))
            {
                pageKey = configurationContainer.Configuration.DefaultAssetPageKey;
                // The substring test is case-sensitive. For example, on a tablet the id "ser42"
                // goes to "NewAsset", while on a phone it keeps the default page key.
                if (DeviceInfo.Idiom == DeviceIdiom.Tablet && id.Contains("ser"))
                {
                    pageKey = "NewAsset";
                }
                isSuccess = true;
            }

            if (isSuccess)
            {
                // The sync is awaited, so navigation starts only after this asset's data has been
                // refreshed.
                await Task.Run(async () =>
                {
                    // The repository is created on first access here, so links that are not
                    // handled never build it.
                    await this.liveDataRepositoryLazy.Value.SyncAssetsAsync(new List<BaseTileArgs>() { new BaseTileArgs(id) });
                });

                // Waiting first keeps navigation from running before the app has finished loading.
                await this.navigationService.NavigationPages.WaitUntilAppIsLoaded();
               
                    await this.navigationService.NavigationPages.NavigateAfterAppLoadedAsync(pageKey, id);
            }

            return isSuccess;
        }
    }
}
