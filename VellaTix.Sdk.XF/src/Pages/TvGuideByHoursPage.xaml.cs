/*
 * Shows a TV guide organised by hour and links its controls to a TvGuideByHoursViewModel resolved
 * as a dependency. The constructor sets a clock icon if none is set, wires the view model before
 * InitializeComponent, then hooks the prime-time selector. The view model calls back into the page
 * through assigned actions to scroll lists and select segments. On iOS, the first PrimeTimesLoaded
 * event fills the segmented control with options. Dispose detaches both event handlers once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TvGuideByHoursPage : BaseTemplatedPage
    {
        bool hoursListScrolled;

        TvGuideByHoursViewModel viewModel;

        public TvGuideByHoursPage() : base("TvGuideByHours")
        {
            AnalyticsPageName = "TV Guide screen";

            if (IconImageSource == null)
            {
                var clockImageSource = GetFontImageSource("FontIconClock");
                ImageSource imageSource = clockImageSource;
                IconImageSource = imageSource;
            }

            SetBindingContext();
            InitializeComponent();

            PrimeTimeSelector.CheckedChanged += PrimeTimeSelector_CheckedChanged;

            // Assigned after InitializeComponent, because the gesture recognizer and grid exist
            // only once the XAML has loaded.
            ChannelSelectorGestureRecognizer.CommandParameter = ChannelSelectGrid;
        }

        private void PrimeTimeSelector_CheckedChanged(object sender, int index)
        {
            var checkableIconFont = (sender as CheckableIconFont);

            // Senders that are not a CheckableIconFont, or whose Id is -1, are ignored and never
            // reach the view model.
            if (checkableIconFont == null || checkableIconFont.Id == -1)
            {
                return;
            }
            viewModel.SelectPrimeTimeCommand?.Execute(index);
        }

        void SetBindingContext()
        {
            viewModel = (TvGuideByHoursViewModel)this.GetDependency<TvGuideByHoursViewModel>();

            // These lambdas touch XAML controls only when invoked, so assigning them before
            // InitializeComponent is fine as long as the view model does not call them during
            // construction.
            viewModel.ProgramListScrollToTopAction = () => ProgramList.ScrollToItemWithIndex(0, false);
            viewModel.SegmentSelected = SegmentSelected;
            viewModel.HourListScrollToSelectedActionOnMainThread = HourListScrollToSelectedOnMainThread;
            // Stays false when the configuration manager or its definitions are null.
            viewModel.IsInMorePage = viewsConfigurationManager?.Value.CurrentMorePageViewsDefinitions?.Any(x=>x.ViewType == typeof(TvGuideByHoursPage)) ?? false;

            viewModel.PrimeTimesLoaded += TvGuideController_PrimeTimesLoaded;
                      
            BindingContext = viewModel;
        }

        void SegmentSelected(int index)
        {
            if (Device.RuntimePlatform != Device.iOS) return;
            MainThread.BeginInvokeOnMainThread(() => PrimeTimeSegmented.SelectedSegment = index);
        }

        void TvGuideController_PrimeTimesLoaded(object sender, List<string> primeTimes)
        {
            if (Device.RuntimePlatform != Device.iOS) return;

            // Unsubscribes on the first call, so the segment options are added only once per page.
            viewModel.PrimeTimesLoaded -= TvGuideController_PrimeTimesLoaded;
            var id = 0;
            var children = PrimeTimeSegmented.Children;
            foreach (var primeTime in primeTimes)
            {
                children.Add(
                    new SegmentedControlOption
                    {
                        HeightRequest = 29,
                        Text = primeTime,
                        Command = viewModel.SelectPrimeTimeCommand,
                        CommandParameter = id++
                    });
            }

            // Raises the control's ValueChanged delegate directly, with a null argument, after all
            // options are added.
            PrimeTimeSegmented.ValueChanged?.Invoke(PrimeTimeSegmented, null);
        }

        void HourListScrollToSelectedOnMainThread()
        {
            ThreadUtil.AssertMainThread();

            if (viewModel?.Model?.LiveData?.AvailableHours?.Any() != true) return;
            // Scrolls to one item before the selection so it sits off the edge; for example,
            // selected hour 5 scrolls to 4, and hour 0 clamps to 0.
            var index = Math.Max(viewModel.Model.LiveData.SelectedHourIndex - 1, 0); //center offset
            NativeGridViewHoursList.ScrollToItemWithIndex(index, false);
        }

        #region Disposing

        bool disposed;

        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, so handlers are not removed twice.
            if (disposed) return;
            disposed = true;

            if (disposing)
            {
                PrimeTimeSelector.CheckedChanged -= PrimeTimeSelector_CheckedChanged;
                viewModel.PrimeTimesLoaded -= TvGuideController_PrimeTimesLoaded;
            }

            base.Dispose(disposing);
        }

        #endregion Disposing
    }
}
