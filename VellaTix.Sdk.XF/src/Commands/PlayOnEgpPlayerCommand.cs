/*
 * Opens an asset for playback after an optional parental PIN check. ExecuteAsync marks the asset
 * as play-clicked in the live-data database and fetches its locked-content result. When the
 * content is not allowed and has already started, it shows a PIN dialog. It then clears the click
 * flag in one database update, and on success also sets AutoPlay and IsPinHandled. Only after that
 * update does it close the current popup and navigate by asset id. The static blockCommand is read
 * by CanExecute on every instance.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Commands
{
    public class PlayOnEgpPlayerCommand : AsyncCommand<AssetLiveData>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly INavigationService navigationService;
        private readonly IPinDialogService pinDialogService;
        private readonly IRestrictedContentPermissionService restrictedContentService;
        private readonly IStringsService stringsService;
        private readonly ILiveDataDb liveDataDb;
        private readonly IUserManager userManager;
        private readonly IServerTime serverTime;
        private readonly IAssetNavigationService assetNavigationService;
        /// <summary>
        /// The flag is static, so it is shared by every instance. This command only ever resets it
        /// to false.
        /// </summary>
        private static bool blockCommand;

        public PlayOnEgpPlayerCommand(IAnalyticsService analyticsService,
                                      INavigationService navigationService,
                                      IPinDialogService pinDialogService,
                                      IRestrictedContentPermissionService restrictedContentService,
                                      IStringsService stringsService,
                                      ILiveDataDb liveDataDb,
                                      IUserManager userManager,
                                      IServerTime serverTime,
                                      IAssetNavigationService assetNavigationService)
        {
            this.analyticsService = analyticsService;
            this.navigationService = navigationService;
            this.pinDialogService = pinDialogService;
            this.restrictedContentService = restrictedContentService;
            this.stringsService = stringsService;
            this.liveDataDb = liveDataDb;
            this.userManager = userManager;
            this.serverTime = serverTime;
            this.assetNavigationService = assetNavigationService;
        }

        /// <summary>
        /// Same PIN and token flow as asset playback, but with no login or region checks. It also
        /// closes the current popup before navigating.
        /// </summary>
        public override async Task ExecuteAsync(AssetLiveData asset)
        {
            // Returning here skips every database write, so IsPlayClicked is never set for a null
            // or unplayable asset.
            if (asset is null || asset.CanPlay is false)
            {
                return;
            }

            // Written through the live-data database so the change is persisted. It is cleared
            // again in the update below.
            liveDataDb.Write(() => asset.IsPlayClicked = true);

            // The id and start time are read before any await. The id later keys the database
            // update and the navigation.
            var assetId = asset.Id;
            var assetStart = asset.Start;
            var restrictedContent = await restrictedContentService.GetLockedContentResultAsync(assetId);
            // The token is read from Xamarin.Essentials Preferences. When it is absent, the value
            // is an empty string.
            var token = Preferences.Get("token", string.Empty);

            // A logged-in user with no stored token stops here. A logged-out user continues
            // whatever the token holds.
            if (userManager.IsLoggedIn && string.IsNullOrEmpty(token))
            {
                return;
            }

            var canNavigateToAssetPage = false;

            // Examples: if the result is Allowed, no dialog is shown. If the result is null or
            // restricted and the asset started a minute ago, the PIN is asked for. If it is
            // restricted but starts an hour from now, the dialog is skipped and navigation is
            // allowed.
            if ((restrictedContent is null || restrictedContent.RestrictedContentResult != RestrictedContentResult.Allowed) && assetStart <= serverTime.Now)
            {
                // The flag is only set by the success callback. If the dialog never invokes it,
                // canNavigateToAssetPage stays false and only the click flag is cleared.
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

            // The stored asset is looked up by the captured id, so the flags are set on the
            // database record.
            liveDataDb.Update<AssetLiveData>(assetId, assetLiveData =>
            {
                assetLiveData.IsPlayClicked = false;

                if (canNavigateToAssetPage)
                {
                    assetLiveData.AutoPlay = true;
                    assetLiveData.IsPinHandled = true;
                }

                // Runs inside the database update so that the passed tile's flag is reset in the
                // same write.
                FinishCommand(asset);
            });

            // The analytics event, popup closing and navigation happen only when the check passed.
            if (canNavigateToAssetPage)
            {
                analyticsService.SendEvent("Navigation", "Click", $"Asset|{assetId}");
                // Uses ConfigureAwait(false), so the navigation after it may resume off the UI
                // thread.
                await navigationService.NavigationPopups.ClosePopupAsync(false).ConfigureAwait(false);
                await assetNavigationService.NavigateAsync(assetId);
            }
        }

        /// <summary>
        /// Matches the null and CanPlay guard in ExecuteAsync, and also checks the shared static
        /// gate.
        /// </summary>
        public override bool CanExecute(AssetLiveData tile)
        {
            // A null tile cannot execute, as in ExecuteAsync.
            return tile != null && tile.CanPlay && blockCommand == false;
        }

        /// <summary>
        /// Clears the passed tile's click flag and reopens the static gate for all instances.
        /// </summary>
        private void FinishCommand(AssetLiveData tileModel)
        {
            tileModel.IsPlayClicked = false;
            blockCommand = false;
        }
    }
}
