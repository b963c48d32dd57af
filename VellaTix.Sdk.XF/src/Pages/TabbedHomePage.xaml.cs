/*
 * A tabbed home page that colors its tab bar from app resources and a tab manager, fills its tabs
 * once on first appearance, and shows a title view from app resources only while the first or only
 * tab is selected. The constructor reads the resources and configuration into fields. OnAppearing
 * asks the manager to rebuild tabs and the toolbar on the main thread. Each tab change then adds
 * or clears the title view and copies the selected page's title.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Services;
using Newtonsoft.Json;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabbedHomePage : ExtendedTabbedPage
    {
        /// <summary>
        /// Set only after the tab and toolbar update completes, so later appearances skip it;
        /// appearing again before that completes starts the update again.
        /// </summary>
        private bool isInitialized = false;
        private readonly ITabbedPageManager tabbedPageManager;
        private readonly View titleViewOnTabbedPage;
        private readonly bool isTitleViewEnabled;

        public TabbedHomePage()
        {
            InitializeComponent();
            tabbedPageManager = this.GetDependency<ITabbedPageManager>();
            var globalConfiguration = this.GetDependency<IConfigurationContainer<TalladexSdkConfiguration>>().Configuration;
            // Bar colors are applied only on iOS or when the configuration enables Android bottom
            // navigation; a missing color resource leaves that color at its default.
            if (globalConfiguration.AndroidBottomNavigationBarEnabled || Device.RuntimePlatform == "iOS")
            {
                if(Application.Current.Resources.TryGetValue("ColorAppBar", out var color))
                {
                    BarBackgroundColor = (Color)color;
                }
                if(Application.Current.Resources.TryGetValue("ColorSecondary", out var selectedTabColor))
                {
                    SelectedTabColor = (Color)selectedTabColor;
                }
                UnselectedTabColor = tabbedPageManager.UnselectedTabColor;
                // On Android, keeps up to four pages on each side of the current one alive off
                // screen.
                On<Android>().SetOffscreenPageLimit(4);
            }
            isTitleViewEnabled = Application.Current.Resources.GetResourceOrDefault<bool>("IsTitleViewOnTabbedPageEnabled");
            titleViewOnTabbedPage = Application.Current.Resources.GetResourceOrDefault<View>("TitleViewOnTabbedPage");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (isInitialized) return;
            // The update is started but not awaited, so OnAppearing returns before the tabs are
            // filled.
            MainThread.InvokeOnMainThreadAsync(
            async () => 
            {
                await tabbedPageManager.UpdateTabsAsync();
                tabbedPageManager.UpdateToolbar();
                isInitialized = true;
            }).ExecuteTask();
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            if (CurrentPage == null) return;
            // For example, with three tabs and the second selected, the index is 1, so the title
            // view is cleared.
            if(Children.Count == 1 || GetCurrentPageIndex() == 0)
            {
                TryInsertTitleView();
            }
            else
            {
                NavigationPage.SetTitleView(this, null);
            }
            Title = CurrentPage.Title;
            
        }

        private int GetCurrentPageIndex()
        {
            var index = 0;
            try
            {
                // If this throws, the index stays 0 and the caller treats the page as the first
                // tab.
                index = Children.IndexOf(CurrentPage);
            }
            catch(Exception ex)
            {
                Logger.WriteException(ex);
            }
            return index;
        }

        private void TryInsertTitleView()
        {
            // Does nothing unless the resource flag is true and a title view resource was found.
            if (Application.Current?.Resources == null || isTitleViewEnabled == false || titleViewOnTabbedPage == null) return;
            // Sets the title view only when it differs, so re-selecting the first tab does not set
            // the same view again.
            if(NavigationPage.GetTitleView(this) != titleViewOnTabbedPage)
            {
                NavigationPage.SetTitleView(this, titleViewOnTabbedPage);
            }
        }
    }
}
