/*
 * Gates playback of an asset and then opens its page. ExecuteAsync runs the guest access, region,
 * CanPlay, session token and parental PIN checks in that order, stopping at the first failure with
 * a login screen, a toast or a silent return. The local live-data database is written twice:
 * IsPlayClicked is raised before the restricted-content lookup and cleared in a later update that
 * also sets the autoplay flags. Navigation comes only after that update.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using Xamarin.Essentials;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Commands
{
    public class PlayAssetCommand : AsyncCommand<AssetLiveData>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IPinDialogService pinDialogService;
        private readonly IRestrictedContentPermissionService restrictedContentService;
        private readonly IStringsService stringsService;
        private readonly ILiveDataDb liveDataDb;
        private readonly IUserManager userManager;
        private readonly IAccountViewsService accountViewsService;
        private readonly IServerTime serverTime;
        private readonly IToastService toastService;

        public PlayAssetCommand(IAnalyticsService analyticsService,
                                IAssetNavigationService assetNavigationService,
                                IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                                IPinDialogService pinDialogService,
                                IRestrictedContentPermissionService restrictedContentService,
                                IStringsService stringsService,
                                ILiveDataDb liveDataDb,
                                IUserManager userManager,
                                IAccountViewsService accountViewsService,
                                IServerTime serverTime,
                                IToastService toastService)
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.configurationContainer = configurationContainer;
            this.pinDialogService = pinDialogService;
            this.restrictedContentService = restrictedContentService;
            this.stringsService = stringsService;
            this.liveDataDb = liveDataDb;
            this.userManager = userManager;
            this.accountViewsService = accountViewsService;
            this.serverTime = serverTime;
            this.toastService = toastService;
        }

        public async override Task ExecuteAsync(AssetLiveData asset)
        {
            if (asset is null)
            {
                return;
            }

            if (!userManager.IsLoggedIn)
            {
                // A guest may play only when the configuration allows guest playback and the asset
                // is both free-access and open to guests; failing any of the three opens the login
                // view instead.
                if (!configurationContainer.Configuration.CanGuestPlay
                    || !asset.IsFreeAccess
                    || !asset.GuestCanPlay)
                {
                    await accountViewsService.OpenLoginViewAsync();
                    return;
                }
            }

            if (!asset.IsAllowedInRegion)
            {
                // VOD and replay assets get their own region-restriction message; every other
                // asset type gets the details message.
                string message = asset.AssetType switch
                {
                    AssetType.Vod or AssetType.Replay => stringsService.Format("sdk.localizationRestrictionVod"),
                    _ => stringsService.Format("sdk.localizationRestrictionDetails")
                };

                toastService.ShowToast(message);
                return;
            }

            if (!asset.CanPlay)
            {
                return;
            }

            // The flag is changed through liveDataDb.Write and reset in the Update further down.
            liveDataDb.Write(() => asset.IsPlayClicked = true);

            // Id and Start are read into locals before the awaits, and the later Update fetches
            // the asset again by this id rather than touching the passed object.
            var assetId = asset.Id;
            var assetStart = asset.Start;

            var restrictedContent = await restrictedContentService.GetLockedContentResultAsync(assetId);

            var token = Preferences.Get("token", string.Empty);

            // Only logged-in users need a non-empty stored "token" preference; guests skip this
            // check.
            if (userManager.IsLoggedIn && string.IsNullOrEmpty(token))
            {
                return;
            }

            bool canNavigateToAssetPage = false;

            // The PIN dialog appears when the lookup gave no result or anything other than
            // Allowed, and the asset has already started by server time; an asset starting later
            // skips the PIN and navigates. canNavigateToAssetPage becomes true only if the dialog
            // invokes the success callback.
            if ((restrictedContent is null || restrictedContent.RestrictedContentResult != RestrictedContentResult.Allowed) && assetStart <= serverTime.Now)
            {
                await pinDialogService.DisplayDialogAsync(stringsService.Format("sdk.confirmYourPin"),
                                                          restrictedContent,
                                                          stringsService.Format("sdk.pin"),
                                                          () =>
                                                          {
                                                              canNavigateToAssetPage = true;
                                                              return Task.CompletedTask;
                                                          },
                                                          keepToken: true);
            }
            else
            {
                canNavigateToAssetPage = true;
            }

            // The update clears IsPlayClicked and, if navigation goes ahead, sets autoplay: an
            // asset whose banner has no TileId autoplays itself with IsPinHandled true, while a
            // banner tile points at another stored asset, which gets AutoPlay true with
            // IsPinHandled false.
            liveDataDb.Update<AssetLiveData>(assetId, assetLiveData =>
            {
                assetLiveData.IsPlayClicked = false;
                if (canNavigateToAssetPage)
                {
                    if (assetLiveData.BannerLiveData?.TileId is null)
                    {
                        assetLiveData.AutoPlay = true;
                        assetLiveData.IsPinHandled = true;
                    }
                    else
                    {
                        // The Find result is disposed at the end of this branch; a TileId with no
                        // stored asset leaves nothing to flag.
                        using var trailerResult = liveDataDb.Find<AssetLiveData>(assetLiveData.BannerLiveData.TileId);
                        var trailerModel = trailerResult.Item;
                        if (trailerModel is not null)
                        {
                            trailerModel.AutoPlay = true;
                            trailerModel.IsPinHandled = false;
                        }
                    }
                }
            });

            if (canNavigateToAssetPage)
            {
                analyticsService.SendEvent("Navigation", "Click", $"Asset|{assetId}");
                await assetNavigationService.NavigateAsync(assetId);
            }
        }
    }
}
