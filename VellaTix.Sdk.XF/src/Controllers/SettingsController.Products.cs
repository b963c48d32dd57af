/*
 * Builds the subscriptions row of the settings list from the product codenames in the user's
 * profile. Restore and manage buttons always show; the change-plan button's visibility is set
 * later, from the billing service's answer. Restore asks the store, reloads the profile only when
 * something was restored, and reports the result in an alert. Uses the fields set by the
 * SettingsController constructor.
 */
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The settings row of the user's subscriptions (SettingsDroidProductsSectionCell): the products the
    /// profile holds, restoring the store's purchases, managing them in Google Play and changing the plan
    /// (the price list) while the store reports a subscription.
    /// </summary>
    public partial class SettingsController
    {
        /// <summary>
        /// Store subscriptions page opened through Launcher by the manage command.
        /// </summary>
        private const string GooglePlaySubscriptionsUrl = "https://play.google.com/store/account/subscriptions";

        private UserProductsCellModel ProductsSection()
        {
            // One billing instance is shared by the restore command and the change-plan check.
            var billing = SingletonUtil.Resolve<IInAppBillingService>();
            var section = new UserProductsCellModel(SettingsCellName.ProductsSection)
            {
                UserProducts = new ThreadSafeObservableCollection<UserProductOnSettingsModel>(
                    (userManager.UserProfile?.Products ?? Enumerable.Empty<Abstractions.Contracts.Messages.UserRightResult>())
                        .Select(p => new UserProductOnSettingsModel { Name = p.ProductCodename })),
                IsRestoreButtonVisible = true,
                IsManageSubscriptionVisible = true,
                RestoreCommand = new Command(async () => await RestorePurchasesAsync(billing)),
                ManageSubscriptionCommand = new Command(async () => await Launcher.OpenAsync(new System.Uri(GooglePlaySubscriptionsUrl))),
                ChangePlanCommand = new Command(async () => await navigationService.NavigationPages.NavigateToAsync("PriceList")),
            };
            // Not awaited, so the row is returned at once and IsChangePlanVisible changes when the
            // store answers.
            _ = ShowChangePlanAsync(section, billing);
            return section;
        }

        private static async Task ShowChangePlanAsync(UserProductsCellModel section, IInAppBillingService billing)
        {
            // Visible only when the store reports a current subscription.
            section.IsChangePlanVisible = await billing.GetCurrentSubscriptionAsync() != null;
        }

        private async Task RestorePurchasesAsync(IInAppBillingService billing)
        {
            // The profile is reloaded only after a successful restore, so the listed products
            // catch up.
            var restored = await billing.TryToRestoreSubscriptionsAsync();
            if (restored)
            {
                await userManager.GetUserProfileAsync();
            }

            // The alert shows whether or not the restore succeeded, titled with the app name.
            await SingletonUtil.Resolve<IAlertService>().DisplayAlertAsync(appSettings.AppName,
                stringsService.Format(restored ? "sdk.inAppPurchaseRestored" : "sdk.inAppPurchaseRestoreFailed"), stringsService.Format("sdk.ok"));
        }
    }
}
