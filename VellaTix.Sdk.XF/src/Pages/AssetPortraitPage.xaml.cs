/*
 * Portrait asset page that pins its content container while the scroll view is pulled past the
 * top, and closes certain popups when the page disappears. The constructor loads the XAML, sets up
 * scroll-to-top and hooks the scroll handler. Dispose unhooks that handler.
 */
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class AssetPortraitPage : BasePlayerAssetPage
    {
        private PageOrientation pageOrientation;

        /// <summary>
        /// Makes Dispose run only once, so the handler is removed and base disposal happens a
        /// single time.
        /// </summary>
        private bool disposed;

        public AssetPortraitPage(string assetId)
            : base(assetId)
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Rethrowing after logging keeps the original stack trace, so the page still fails
                // to construct.
                throw;
            }

            InitalizeScrollToTop(AssetScrollView);
            AnalyticsPageName = "Asset screen";

            pageOrientation = PageOrientation.Portrait;
            AssetScrollView.Scrolled += AssetScrollViewScrolled;
            this.On<iOS>().SetUseSafeArea(true);
        }

        private void AssetScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            // Only at or past the top does the container follow the offset: a -20 bounce sets
            // TranslationY to -20. Positive scrolling leaves the last translation in place.
            if (AssetScrollView.ScrollY <= 0)
            {
                Container.TranslationY = AssetScrollView.ScrollY;
            }
        }

        protected override void OnDisappearing()
        {
            // Both checks match the exact binding-context type, so subclasses do not count. They
            // are read now, before the deferred work runs.
            var hasEpgOnPlayerPage = PopupNavigation.Instance.PopupStack.Any(p =>
                p.BindingContext != null &&
                p.BindingContext.GetType() == typeof(TvGuideOnPlayerViewModel));
            var hasPopup = PopupNavigation.Instance.PopupStack.Any(p =>
                p.BindingContext != null &&
                (p.BindingContext.GetType() == typeof(PlayerAssetDetailsController)
                 || p.BindingContext.GetType() == typeof(ChaptersOnPlayerViewModel)));

            // Held in a local so the queued lambda uses the service present when the page
            // disappeared.
            INavigationService playerNavigationService = NavigationService;

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (hasEpgOnPlayerPage)
                {
                    await playerNavigationService.NavigationPopups.ClosePopupAsync(false).ConfigureAwait(false);

                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        await playerManagerService.Resolve<IPageCacheProvider>()
                                              .RemoveByKeyAsync("TvGuideOnPlayerPageKey")
                                              .ConfigureAwait(false);
                    }
                }

                // Each close call removes one popup, so when both checks match, two popups are
                // closed.
                if (hasPopup)
                {
                    await playerNavigationService.NavigationPopups.ClosePopupAsync(false).ConfigureAwait(false);
                }
            });

            base.OnDisappearing();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;

            // The handler is detached only on explicit disposal, not on a finalizer path.
            if (disposing)
            {
                AssetScrollView.Scrolled -= AssetScrollViewScrolled;
            }

            base.Dispose(disposing);
        }
    }
}
