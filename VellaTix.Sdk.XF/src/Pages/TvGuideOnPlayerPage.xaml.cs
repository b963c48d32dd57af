/*
 * Shows a TV guide as a popup over the player, bound to a view model obtained through
 * GetDependency and given the constructor's parameter. The constructor hands the view model three
 * callbacks so it can ask the page's native grids to scroll to indices it tracks. Each callback
 * queues its scroll on the main thread and logs any exception instead of letting it escape. Each
 * time the page appears, it switches the guide to the Now on TV tab.
 */
using VellaTix.Sdk.XF.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class TvGuideOnPlayerPage : BasePopupPage, IEpgOnPlayerPage
    {
        private readonly TvGuideOnPlayerViewModel viewModel;

        public TvGuideOnPlayerPage(object parameter)
        {
            InitializeComponent();

            AnalyticsPageName = "Epg on player screen";
            viewModel = this.GetDependency<TvGuideOnPlayerViewModel>();
            // The parameter reaches the view model before the view model becomes the binding
            // context.
            viewModel.SetParameter(parameter);
            BindingContext = viewModel;

            // The view model decides when to scroll; these delegates let it reach grids that only
            // the page holds.
            viewModel.ProgramListScrollToCurrentAction = ProgramListScrollToCurrent;
            viewModel.ChannelListScrollToCurrentChannelAction = ChannelListScrollToSelected;
            viewModel.NowOnTvScrollToCurrentChannel = NowOnTvScrollToCurrentChannel;
            // This is an iOS-only setting that asks to hide the home indicator while the guide is
            // shown.
            On<iOS>().SetPrefersHomeIndicatorAutoHidden(true);
        }

        /// <summary>
        /// The guide opens on its Now on TV tab.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.ChangeTabToNowOnTvCommand.Execute(null);
        }

        private void ProgramListScrollToCurrent()
        {
            // The scroll is queued rather than run inline, so the index is read when the queued
            // action runs, not when the view model calls in.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    NativeGridTvGuide.ScrollToItemWithIndex(viewModel.IndexTvGuideSelected, false);
                }
                catch (Exception e)
                {
                    // Any exception from the scroll is written to the console and dropped, leaving
                    // the list where it was.
                    Console.WriteLine(e);
                }
            });
        }

        private void ChannelListScrollToSelected()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Same pattern as the programme list, using the channel-list index.
                    NativeGridChannelList.ScrollToItemWithIndex(viewModel.IndexChannelOnTvSelected, false);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            });
        }

        private void NowOnTvScrollToCurrentChannel()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Same pattern again, using the Now on TV index.
                    NativeGridNowOnTv.ScrollToItemWithIndex(viewModel.IndexNowOnTvSelected, false);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            });
        }
    }
}
