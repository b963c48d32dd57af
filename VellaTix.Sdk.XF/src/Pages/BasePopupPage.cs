/*
 * Gives popups the same lifecycle wiring as content pages but leaves out the cache and key fields,
 * so popups cannot take part in the page cache. Because PageActions is created in the constructor,
 * GetDependency can be used from then on.
 */
using System;
using Autofac;
using Rg.Plugins.Popup.Pages;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Base of the app's popups: like BaseContentPage, a per-page scope (ContentPageActions) for
    /// dependencies, appearing, disappearing, back presses and disposal.
    /// </summary>
    public class BasePopupPage : PopupPage, IContentPage, IDisposable
    {
        public BasePopupPage()
        {
            PageActions = new ContentPageActions(this);
        }

        public bool IsModal { get; set; }
        public string AnalyticsPageName { get; set; }
        public ContentPageActions PageActions { get; set; }

        protected T GetDependency<T>() => PageActions.Scope.Resolve<T>();

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await PageActions.OnAppearingAsync();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            await PageActions.OnDisappearingAsync();
        }

        /// <summary>
        /// Unlike BaseContentPage, this passes true as the extra argument to the shared back-press
        /// handling.
        /// </summary>
        protected override bool OnBackButtonPressed() => PageActions.OnBackButtonPressed(base.OnBackButtonPressed, true);

        /// <summary>
        /// Unlike the content-page version, this is not virtual, so subclasses customise disposal
        /// only through Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            PageActions.DisposePage(disposing);
        }
    }
}
