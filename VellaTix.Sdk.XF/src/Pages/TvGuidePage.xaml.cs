/*
 * Binds the page to a TvGuideController and hands that controller callbacks for scrolling the
 * program list and the hour strip and for syncing the prime-time segments. The constructor
 * resolves the controller before loading the XAML, then subscribes to hour-cell appearance and
 * prime-time selector changes. Dispose removes those subscriptions a single time. On iOS,
 * prime-time segments are built once when the controller raises PrimeTimesLoaded. The hour strip
 * is scrolled to the selected hour the first time a cell appears while all 24 hours are loaded.
 */
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class TvGuidePage : BaseTemplatedPage, IScrollContentToTop
    {
        /// <summary>
        /// Set after the first scroll in OnCellAppearing, so later cell appearances do not move the
        /// hour strip again.
        /// </summary>
        private bool hoursListScrolled;
        private TvGuideController controller;
        /// <summary>
        /// Makes a second Dispose call return at once.
        /// </summary>
        private bool disposed;
        private readonly IDisposable onCellAppearingDisposable;

        public TvGuidePage() : base("TvGuide")
        {
            AnalyticsPageName = "TV Guide screen";

            if (IconImageSource == null)
            {
                IconImageSource = GetFontImageSource("FontIconClock", 24);
            }

            SetBindingContext();
            InitializeComponent();
            // The subscription handle is kept so Dispose can end it.
            onCellAppearingDisposable = NativeGridViewHoursList.OnCellAppearing.Subscribe(index => { OnCellAppearing(index); });
            PrimeTimeSelector.CheckedChanged += PrimeTimeSelector_CheckedChanged;
            ChannelSelectorGestureRecognizer.CommandParameter = this.ChannelSelectGrid;
        }

        private void SetBindingContext()
        {
            controller = GetDependency<TvGuideController>();
            controller.ProgramListScrollToTopAction = () =>
            {
                ProgramList.ScrollToItemWithIndex(0, false);
            };
            controller.ProgramListScrollToSelectedAction = ProgramListScrollToCurrent;
            controller.HourListScrollToSelectedAction = HourListScrollToSelected;
            controller.PrimeTimesLoaded += TvGuideController_PrimeTimesLoaded;
            controller.SegmentSelected = SegmentSelected;
            // False when the views configuration manager or its More-page list is missing, or when
            // no entry in that list is for this page type.
            controller.IsInMorePage = viewsConfigurationManager?.Value.CurrentMorePageViewsDefinitions?.Any(x => x.ViewType == typeof(TvGuidePage)) ?? false;
            BindingContext = controller;
        }

        private void SegmentSelected(int index)
        {
            // Only iOS uses the segmented control, so the call does nothing on other platforms.
            if(Device.RuntimePlatform != Device.iOS)
            {
                return;
            }

            // The segment change is posted to the main thread because it updates a view.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                this.PrimeTimeSegmented.SelectedSegment = index;
            });
        }

        private void HourListScrollToSelected()
        {
            // Any other kind of items source leaves the hour strip where it is.
            var nativeGridViewHoursList = NativeGridViewHoursList.ItemsSource as VellaTix.Sdk.Abstractions.Data.ThreadSafeObservableCollection<Models.TvGuideHourModel>;
            if (nativeGridViewHoursList == null)
            {
                return;
            }

            var selectedIndex = nativeGridViewHoursList.IndexOf(h => h.IsSelected);
            // Any index that is not above zero becomes 0, so the strip scrolls to its first hour.
            selectedIndex = selectedIndex > 0 ? selectedIndex : 0;
            NativeGridViewHoursList.ScrollToItemWithIndex(selectedIndex, false);
        }

        private void TvGuideController_PrimeTimesLoaded(object sender, System.Collections.Generic.List<string> primeTimes)
        {
            if (Device.RuntimePlatform != Device.iOS)
            {
                return;
            }

            // Unsubscribing on the first call means segments are added only once, even if prime
            // times load again.
            controller.PrimeTimesLoaded -= TvGuideController_PrimeTimesLoaded;
            

            // Each segment's command parameter is its position. For example, the third prime time
            // passes 2 to SelectPrimeTimeCommand.
            int i = 0;
            
            var primeTimeChildren = PrimeTimeSegmented.Children;

            foreach (var primeTime in primeTimes)
            {
                primeTimeChildren.Add(new SegmentedControlOption()
                {
                    HeightRequest = 29,
                    Text = primeTime,
                    Command = controller.SelectPrimeTimeCommand,
                    CommandParameter = i++
                });
            }
            // Raises ValueChanged with null arguments so listeners run once all segments exist.
            this.PrimeTimeSegmented.ValueChanged?.Invoke(this.PrimeTimeSegmented, null);
        }

        private void PrimeTimeSelector_CheckedChanged(object sender, int index)
        {
            // Ignores senders that are not CheckableIconFont, and a sender whose Id is -1.
            if (!(sender is CheckableIconFont checkableIconFont) || checkableIconFont.Id == -1)
            {
                return;
            }

            controller.SelectPrimeTimeCommand.Execute(index);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            // Subscriptions are removed only on the disposing path; the base class is always
            // called.
            if (disposing)
            {
                onCellAppearingDisposable.Dispose();
                PrimeTimeSelector.CheckedChanged -= PrimeTimeSelector_CheckedChanged;
                controller.PrimeTimesLoaded -= TvGuideController_PrimeTimesLoaded;
            }
            base.Dispose(disposing);
        }

        private void OnCellAppearing(int index)
        {
            if (controller == null)
            {
                return;
            }

            // Scrolls only when the source holds exactly 24 hour items and no earlier scroll has
            // happened.
            if (NativeGridViewHoursList.ItemsSource == null || hoursListScrolled
                                                            || NativeGridViewHoursList.ItemsSource.Count != 24)
            {
                return;
            }

            var nativeGridViewHoursList = NativeGridViewHoursList.ItemsSource as VellaTix.Sdk.Abstractions.Data.ThreadSafeObservableCollection<Models.TvGuideHourModel>;
            if (nativeGridViewHoursList == null)
            {
                return;
            }

            var selectedIndex = nativeGridViewHoursList.IndexOf(a => a.IsSelected);
            selectedIndex = selectedIndex > 0 ? selectedIndex : 0;
            NativeGridViewHoursList.ScrollToItemWithIndex(selectedIndex, false);
            hoursListScrolled = true;
        }

        private void ProgramListScrollToCurrent()
        {
            var index = 0;

            // Reassigns the controller field from BindingContext. Without a controller, items, or
            // available days, the list is left as it is.
            controller = BindingContext as TvGuideController;
            if (controller == null || ProgramList.ItemsSource == null
                || controller.Model.AvailableDays == null || !controller.Model.AvailableDays.Any())
            {
                return;
            }

            var programsList = controller.Model.ProgramsList;
            if (programsList == null)
            {
                return;
            }

            // The program scroll applies only when the selected date matches an available day
            // marked as today. Any other day starts at the top.
            if (controller.Model.AvailableDays.FirstOrDefault(c => c.Date == controller.Model.SelectedDateTime)?.IsToday ?? false)
            {
                // Scroll to selected program or one before to show it is selected by default when user enters tvguide
                index = programsList.IndexOf(c => c.IsCurrent) - 1;
            }
            else
            {
                index = 0;
            }

            // With the current program at index 5, the list scrolls to 4. With it at index 0, -1
            // is clamped to 0.
            ProgramList.ScrollToItemWithIndex(index >= 0 ? index : 0, false);
        }

        /// <summary>
        /// Unlike the controller's scroll callbacks, this scroll is animated.
        /// </summary>
        public void ScrollContentToTop() => ProgramList.ScrollToItemWithIndex(0, true);
    }
}
