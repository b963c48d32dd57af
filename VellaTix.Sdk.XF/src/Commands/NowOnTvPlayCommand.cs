/*
 * Runs the play action of a now-on-TV tile. It sends guests who may not play to the login view and
 * checks that the tile can play. It then asks the restricted content service whether the asset is
 * locked, and either shows a PIN dialog or navigates straight to the asset with auto-play.
 * Navigation uses the tile's first asset parameter when the first asset's time window counts as
 * current, and the second otherwise. IsPlayClicked is true from the lock check until the dialog or
 * navigation returns.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class NowOnTvPlayCommand : AsyncCommand<NowOnTvTileModel>, ICommand
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IAssetNavigationService assetNavigationService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IPinDialogService pinDialogService;
        private readonly IUserManager userManager;
        private readonly IRestrictedContentPermissionService restrictedContentService;
        private readonly IStringsService stringsService;
        private readonly IAccountViewsService accountViewsService;

        public NowOnTvPlayCommand(
            IAnalyticsService analyticsService,
            IAssetNavigationService assetNavigationService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IPinDialogService pinDialogService,
            IUserManager userManager,
            IRestrictedContentPermissionService restrictedContentService,
            IStringsService stringsService,
            IAccountViewsService accountViewsService
        )
        {
            this.analyticsService = analyticsService;
            this.assetNavigationService = assetNavigationService;
            this.configurationContainer = configurationContainer;
            this.pinDialogService = pinDialogService;
            this.userManager = userManager;
            this.restrictedContentService = restrictedContentService;
            this.stringsService = stringsService;
            this.accountViewsService = accountViewsService;
        }

        /// <summary>
        /// A guest gets past the first check only when the configuration allows guest play and the
        /// tile is free access; if either is false, the login view opens and nothing plays.
        /// </summary>
        public override async Task ExecuteAsync(NowOnTvTileModel tileModel)
        {
            if (tileModel == null)
            {
                return;
            }

            if (!userManager.IsLoggedIn)
            {
                if (!configurationContainer.Configuration.CanGuestPlay || !tileModel.IsFreeAccess)
                {
                    await accountViewsService.OpenLoginViewAsync();

                    return;
                }
            }

            if (!tileModel.CanPlay)
            {
                return;
            }

            tileModel.IsPlayClicked = true;

            var lockedContentResult = await restrictedContentService.GetLockedContentResultAsync(tileModel.Id);
            // A null result also counts as not Ok, because the null-conditional gives null, which
            // differs from Ok, so missing lock data goes down the PIN dialog path.
            if (lockedContentResult?.RestrictedContentResult != RestrictedContentResult.Ok)
            {
                // The navigation is passed to the dialog as a callback rather than awaited here,
                // so whether it runs is up to the dialog service; IsPlayClicked is reset as soon
                // as DisplayDialogAsync returns.
                await pinDialogService.DisplayDialogAsync(
                    stringsService.Format("sdk.confirmYourPin"),
                    lockedContentResult,
                    stringsService.Format("sdk.pin"),
                    async () => { await GoToAssetWithAutoPlayAsync(tileModel); },
                    isPinHandled: true);
                tileModel.IsPlayClicked = false;
            }
            else
            {
                await GoToAssetWithAutoPlayAsync(tileModel);
                tileModel.IsPlayClicked = false;
            }
        }

        private async Task GoToAssetWithAutoPlayAsync(NowOnTvTileModel tileModel)
        {
            if (tileModel == null)
            {
                return;
            }

            // Only an AssetType.Current result for the first asset's start and stop selects
            // FirstAssetParameter; any other classification selects SecondAssetParameter.
            var navModel = EpgUtil.GetAssetType(tileModel.FirstAsset.Start, tileModel.FirstAsset.Stop) ==
                           AssetType.Current
                ? tileModel.FirstAssetParameter
                : tileModel.SecondAssetParameter;

            navModel.AutoPlay = true;
            navModel.IsPinHandled = true;

            // The event label joins the literal prefix and the chosen parameter's Id, so an Id of
            // "abc" gives "Asset|abc".
            analyticsService.SendEvent(
                "Navigation",
                "Click",
                "Asset|" + navModel.Id);

            await assetNavigationService.NavigateAsync(navModel);
        }
    }
}
