/*
 * Drives a single-channel TV guide page. The constructor resolves the view model and services,
 * passes it the asset, and hands it callbacks that scroll the program and channel lists and
 * rebuild the favourite toolbar icon. The view model decides when those callbacks run, and the
 * page turns them into list scrolls and toolbar changes. Prime-time choices travel the other way,
 * from the selector's CheckedChanged event into SelectPrimeTimeCommand. Dispose detaches that
 * handler once.
 */
#nullable enable

using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.ViewModels;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class TvGuideByChannelsPage : BaseContentPage
    {
        private readonly TvGuideByChannelsViewModel viewModel;
        private bool disposed;
        private readonly ISettingsManager settingsManager;
        private readonly IUserManager userManager;
        /// <summary>
        /// AutomationId markers that let RemoveFavoriteIcons find this page's own favourite toolbar
        /// items among any others.
        /// </summary>
        private const string FavoriteSelectedIconText = "FavoriteSelectedIcon";
        private const string FavoriteDeselectedIconText = "FavoriteDeselectedIcon";

        public TvGuideByChannelsPage(AssetLiveData asset)
        {
            viewModel = GetDependency<TvGuideByChannelsViewModel>();
            userManager = GetDependency<IUserManager>();
            settingsManager = GetDependency<ISettingsManager>();
            viewModel.SetParameter(asset);
            AnalyticsPageName = "Channel screen";
            BindingContext = viewModel;
            // These callbacks read the named XAML controls only when invoked, so a call made
            // before InitializeComponent returns would find those fields still unset.
            viewModel.ProgramListScrollToTopAction = () => ProgramList.ScrollToItemWithIndex(0, false);
            viewModel.ProgramListScrollToCurrentAction = ProgramListScrollToCurrent;
            viewModel.ProgramListScrollToHourAction = ProgramListScrollToHour;
            viewModel.ChannelListScrollToSelectedActionOnMainThread = ChannelListScrollToSelectedOnMainThread;
            viewModel.FavoritesStatusUpdatedAction = OnFavoritesStatusUpdatedAction;
            InitializeComponent();
            IconImageSource = GetFontImageSource("FontIconTelevision");
            ChannelSelectorGestureRecognizer.CommandParameter = ChannelSelectGrid;
            PrimeTimeSelector.CheckedChanged += PrimeTimeSelector_CheckedChanged;
            this.On<iOS>().SetUseSafeArea(false);
        }

        private void SegmentSelected(int index)
        {
            // Non-iOS platforms ignore the request, and on iOS the segment is set on the main
            // thread.
            if (Device.RuntimePlatform != Device.iOS)
                return;

            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                PrimeTimeSegmented.SelectedSegment = index;
            });
        }

        private void ChannelListScrollToSelectedOnMainThread()
        {
            ThreadUtil.AssertMainThread();

            // Returns both when Model is null and when there are no channels: a null Model makes
            // the negated expression null, and ?? true turns that into a return.
            if (!viewModel.Model?.LiveData.AvailableChannels.Any() ?? true)
            {
                return;
            }

            AssetLiveData? lastChannel = null;

            var selected = viewModel.Model.LiveData.SelectedChannel;

            // Scrolls to the channel before the selected one so the selection is not pinned to the
            // top edge. With channels A, B, C and B selected, A goes to Start. If A is selected,
            // previousChannel is still null and A itself is used.
            foreach (var currentChannel in viewModel.Model.LiveData.AvailableChannels)
            {
                var previousChannel = lastChannel;
                lastChannel = currentChannel;

                // A channel matches either by its IsSelected flag or by sharing a Codename with
                // SelectedChannel.
                if (!lastChannel.IsSelected && lastChannel.ChannelLiveData?.Codename != selected?.ChannelLiveData?.Codename)
                    continue;

                CollectionViewChannelList.ScrollTo(previousChannel ?? lastChannel,
                    position: ScrollToPosition.Start, animate: false);
                return;
            }
        }

        private void TvGuideController_PrimeTimesLoaded(object sender, System.Collections.Generic.List<string> primeTimes)
        {
            if (Device.RuntimePlatform != Device.iOS)
                return;

            // Re-raises the segmented control's ValueChanged with null arguments so its handler
            // runs again against the freshly loaded prime times.
            PrimeTimeSegmented.ValueChanged?.Invoke(PrimeTimeSegmented, null);
        }

        private void PrimeTimeSelector_CheckedChanged(object sender, int index)
        {
            var button = sender as CheckableIconFont;
            if (button is null || button.Id == -1)
                return;
            viewModel.SelectPrimeTimeCommand?.Execute(index);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so the handler is detached and
            // base.Dispose runs at most once.
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                PrimeTimeSelector.CheckedChanged -= PrimeTimeSelector_CheckedChanged;
            }

            base.Dispose(disposing);
        }

        private void ProgramListScrollToCurrent()
        {
            if (ProgramList.ItemsSource is null ||
                !(viewModel.Model.LiveData.AvailableDays?.Items.Any() ?? false))
            {
                return;
            }

            var items = viewModel.Model.LiveData.ProgramItems;

            // Only today's schedule is repositioned; other days keep their current scroll.
            if (viewModel.Model.LiveData.SelectedDay?.IsToday ?? false)
            {
                // If the current program is at index 5, the list scrolls to 4, which leaves one
                // earlier program above it. Any negative result, from index 0 or from no match, is
                // clamped to 0.
                var index = items.IndexOf(c => c.IsCurrent) - 1; // -1 to scroll show the next program under the marker
                index = Math.Max(0, index);

                ProgramList.ScrollToItemWithIndex(index, false);
            }
        }

        private void ProgramListScrollToHour(HourMinuteModel hourModel)
        {
            var index = 0;
            if (ProgramList.ItemsSource is not null &&
                (viewModel.Model.LiveData.AvailableDays?.Items.Any() ?? false))
            {
                // Compares time of day only, so the date part is ignored. A program running from
                // 23:00 to 01:00 has a Stop earlier than its Start and never matches. A match at
                // index 3 scrolls to 2, and a match at 0 or no match scrolls to 0.
                index = viewModel.Model.LiveData.ProgramItems.IndexOf(
                    p => p.Start.TimeOfDay <= hourModel.ToTimeSpan() && p.Stop.TimeOfDay > hourModel.ToTimeSpan());
                index = index > 0 ? index - 1 : 0;
                ProgramList.ScrollToItemWithIndex(index, false);
            }
        }

        public void OnFavoritesStatusUpdatedAction()
        {
            // Clearing first keeps repeated updates from stacking icons, and also leaves no icon
            // when the conditions below fail.
            RemoveFavoriteIcons();
            // The setting is only used when it is a JSON container convertible to strings;
            // anything else gives null, and no icon is added.
            var contentTypes = (settingsManager.GetSetting("VellaTix.Pages.FavouritesContentTypes") as JContainer)?.ToObject<string[]>();


            if (userManager.IsLoggedIn &&
               contentTypes is not null && contentTypes.Any() && contentTypes.Contains("chn"))
            {
                // A missing colour resource ends the method after the removal above, so no
                // favourite icon is shown.
                if (!Xamarin.Forms.Application.Current.Resources.TryGetValue("ColorPrimaryContrast", out var colorPrimaryContrastObj))
                {
                    return;
                }

                var colorPrimaryContrast = (Color)colorPrimaryContrastObj;

                // A null SelectedChannel counts as not favourite. Both variants share one command
                // and differ only in glyph and AutomationId.
                if (viewModel.Model.LiveData.SelectedChannel?.IsFavorite ?? false)
                {
                    ToolbarItems.Add(new ToolbarItem
                    {
                        Order = ToolbarItemOrder.Primary,
                        IconImageSource = GetFontImageSource("FontIconAddedToFavorites", 24, colorPrimaryContrast),
                        Command = viewModel.FavouriteIconClickedCommand,
                        AutomationId = FavoriteSelectedIconText
                    });
                }
                else
                {
                    ToolbarItems.Add(new ToolbarItem
                    {
                        Order = ToolbarItemOrder.Primary,
                        IconImageSource = GetFontImageSource("FontIconRemovedFromFavorites", 24, colorPrimaryContrast),
                        Command = viewModel.FavouriteIconClickedCommand,
                        AutomationId = FavoriteDeselectedIconText
                    });
                }
                // Runs only when an icon was actually added, since the early returns skip it.
                PageActions?.UpdateCurrentPage();
            }
        }
        private void RemoveFavoriteIcons()
        {
            // At most one item of each kind is removed, matching the single item added per update.
            var icon1 = ToolbarItems.FirstOrDefault(x => x.AutomationId == FavoriteSelectedIconText);
            var icon2 = ToolbarItems.FirstOrDefault(x => x.AutomationId == FavoriteDeselectedIconText);

            if (icon1 is not null)
            {
                ToolbarItems.Remove(icon1);
            }

            if (icon2 is not null)
            {
                ToolbarItems.Remove(icon2);
            }
        }
    }
}
