/*
 * Handles a play tap on an asset in the mini EPG. Assets outside the allowed region get a toast.
 * Otherwise, for a playable asset, IsPlayClicked is set in the live-data database and the
 * restricted-content service is asked whether the asset is locked. If a PIN is needed and the
 * asset has already started, canPlayAsset is set only by the PIN dialog's callback; in every other
 * case it is set directly. A permitted play sends an analytics event and a PlayAsset message with
 * the asset id, and a refused one sets IsPlayClicked back to false.
 */
#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Commands
{
    public class PlayOnMiniEgpPlayerCommand : AsyncCommand<AssetLiveData>
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IPinDialogService pinDialogService;
        private readonly IRestrictedContentPermissionService restrictedContentService;
        private readonly IStringsService stringsService;
        private readonly ILiveDataDb liveDataDb;
        private readonly IUserManager userManager;
        private readonly IServerTime serverTime;
        private readonly IToastService toastService;

        public PlayOnMiniEgpPlayerCommand(IAnalyticsService analyticsService, IPinDialogService pinDialogService, IRestrictedContentPermissionService restrictedContentService, IStringsService stringsService, ILiveDataDb liveDataDb, IUserManager userManager, IServerTime serverTime, IToastService toastService)
        {
            this.analyticsService = analyticsService;
            this.pinDialogService = pinDialogService;
            this.restrictedContentService = restrictedContentService;
            this.stringsService = stringsService;
            this.liveDataDb = liveDataDb;
            this.userManager = userManager;
            this.serverTime = serverTime;
            this.toastService = toastService;
        }

        /// <summary>
        /// Shared by every instance of the command. CanExecute returns false while it is set, and
        /// ExecuteAsync clears it only when a run gets past the early returns.
        /// </summary>
        private static bool blockCommand;

        public override async Task ExecuteAsync(AssetLiveData asset)
        {
            if (asset == null)
            {
                return;
            }
            // The region check runs before CanPlay, so a blocked asset gets a toast even when it
            // could not play. Vod and VodSeries get the VOD message, and all other types get the
            // details message.
            if (!asset.IsAllowedInRegion)
            {
                var message = asset.AssetType == AssetType.Vod || asset.AssetType == AssetType.VodSeries
                    ? this.stringsService.Format("sdk.localizationRestrictionVod")
                    : this.stringsService.Format("sdk.localizationRestrictionDetails");

                this.toastService.ShowToast(message);
                return;
            }

            if (!asset.CanPlay)
            {
                return;
            }

            this.liveDataDb.Write(() =>
            {
                asset.IsPlayClicked = true;
            });

            // Id and Start are copied into locals before the await, so the checks after it use
            // these values rather than reading the asset again.
            var assetId = asset.Id;
            var assetStart = asset.Start;

            var lockedContentResult = await this.restrictedContentService.GetLockedContentResultAsync(assetId);
            var token = Xamarin.Essentials.Preferences.Get("token", string.Empty);

            // A logged-in user with no stored token stops here, and IsPlayClicked keeps the true
            // value written above.
            if (this.userManager.IsLoggedIn && string.IsNullOrEmpty(token))
            {
                return;
            }

            var canPlayAsset = false;

            // A null lock result counts as restricted. Example: a locked result for a programme
            // whose start is before serverTime.Now shows the PIN dialog, while the same result for
            // a programme that starts later skips the dialog and plays at once.
            if ((lockedContentResult is null
                || lockedContentResult.RestrictedContentResult != RestrictedContentResult.NoRestrictions)
                && assetStart <= this.serverTime.Now)
            {
                await this.pinDialogService.DisplayDialogAsync(
                    this.stringsService.Format("sdk.confirmYourPin"),
                    lockedContentResult, this.stringsService.Format("sdk.pin"),
                    () =>
                    {
                        canPlayAsset = true;
                        return Task.CompletedTask;
                    });
            }
            else
            {
                canPlayAsset = true;
            }

            if (canPlayAsset)
            {
                this.analyticsService.SendEvent("shortEPG", "Play", "Asset|" + assetId);
                MessagingCenter.Send(this, "PlayAsset", assetId);
            }
            else
            {
                this.liveDataDb.Write(() =>
                {
                    asset.IsPlayClicked = false;
                });
            }

            blockCommand = false;
        }

        /// <summary>
        /// The tile is ignored, and only the shared flag decides.
        /// </summary>
        public override bool CanExecute(AssetLiveData tile)
        {
            return !blockCommand;
        }
    }
}
