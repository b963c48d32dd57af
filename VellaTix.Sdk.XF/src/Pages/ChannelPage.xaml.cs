/*
 * Drives a TV channel page whose bindings and behaviour come from a ChannelController set as the
 * binding context. The constructor gets the controller, hands it the navigation parameter and
 * gives it callbacks for scrolling the program and channel lists and selecting a prime-time
 * segment. The page, in turn, reacts to the controller's prime-time load and favourite-status
 * stream. On iOS, prime times become options in a segmented control. Dispose detaches these
 * handlers and ends the favourites subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using static Dordenor.Sdk.Portable.Extensions.EnumerableExtensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class ChannelPage : BaseContentPage
	{
		private ChannelController channelController;
		private bool disposed;
		private readonly IDisposable favoritesSubscription;

		/// <summary>
		/// Wraps a bare channel codename in a parameter with both flags false.
		/// </summary>
		public ChannelPage(string channelCodename) : this(new GoToChannelParameter(channelCodename, false, false))
		{
		}

		public ChannelPage(GoToChannelParameter goToChannelParameter)
		{
			channelController = GetDependency<ChannelController>();
			channelController.SetParameter(goToChannelParameter);

			AnalyticsPageName = "Channel screen";
			BindingContext = channelController;
			// These actions touch ProgramList and CollectionViewChannelList only when the
			// controller invokes them, so they can be assigned before InitializeComponent creates
			// those elements.
			channelController.ProgramListScrollToTopAction = () => { ProgramList.ScrollToItemWithIndex(0, false); };
			channelController.ProgramListScrollToCurrentAction = ProgramListScrollToCurrent;
			channelController.ProgramListScrollToHourAction = ProgramListScrollToHour;
			channelController.ChannelListScrollToSelectedAction = ChannelListScrollToSelected;

			InitializeComponent();

			IconImageSource = GetFontImageSource("FontIconTelevision", 24);
			// Unlike the scroll actions, these lines read named XAML elements right away, so they
			// must come after InitializeComponent.
			ChannelSelectorGestureRecognizer.CommandParameter = ChannelSelectGrid;
			PrimeTimeSelector.CheckedChanged += PrimeTimeSelector_CheckedChanged;
			channelController.PrimeTimesLoaded += TvGuideController_PrimeTimesLoaded;
			channelController.SegmentSelected = SegmentSelected;
			// The subscription is kept so Dispose can end it.
			favoritesSubscription = channelController.FavoritesStatusUpdated.Subscribe(FavoritesStatusUpdated);
			On<iOS>().SetUseSafeArea(false);
		}

		private void SegmentSelected(int index)
		{
			if (Device.RuntimePlatform != "iOS") return;
			// The segment change is posted to the main thread, so the control is updated there
			// whatever thread the controller calls from.
			MainThread.BeginInvokeOnMainThread(() =>
				{
					PrimeTimeSegmented.SelectedSegment = index;
				}
			);
		}

		private void ChannelListScrollToSelected()
		{
			if (channelController?.Model?.AvailableChannels?.Any() != true) return;
			// Scrolls to the channel just before the selected one, so one neighbour stays visible
			// above it. For example, if the selection is at index 3, index 2 goes to the top. If
			// the first channel is selected, the previous item is null and the selected channel
			// itself is used.
			TvGuideChannelModel previousTvGuideChannelModel = null;
			for (int i = 0; i < channelController.Model.AvailableChannels.Count; i++)
			{
				TvGuideChannelModel tvGuideChannelModel = previousTvGuideChannelModel;
				previousTvGuideChannelModel = channelController.Model.AvailableChannels[i];
				if (previousTvGuideChannelModel.IsSelected)
				{
					CollectionViewChannelList.ScrollTo(tvGuideChannelModel ?? previousTvGuideChannelModel, position: ScrollToPosition.Start, animate: false);
					CollectionViewChannelList.SelectedItem = previousTvGuideChannelModel;
					break;
				}
			}
		}

		private void TvGuideController_PrimeTimesLoaded(object sender, List<string> primeTimes)
		{
			if (Device.RuntimePlatform != "iOS") return;
			// Unsubscribing here means the options are built only once, so a later load cannot add
			// duplicate segments.
			channelController.PrimeTimesLoaded -= TvGuideController_PrimeTimesLoaded;
			var idx = 0;
			foreach (string primeTime in primeTimes)
			{
				// Each option passes its zero-based position in primeTimes to
				// SelectPrimeTimeCommand.
				PrimeTimeSegmented.Children.Add(new SegmentedControlOption { HeightRequest = 29, Text = primeTime, Command = channelController.SelectPrimeTimeCommand, CommandParameter = idx++ });
			}

			// Raising ValueChanged by hand makes listeners see the newly added options.
			PrimeTimeSegmented.ValueChanged?.Invoke(PrimeTimeSegmented, null);
		}

		private void PrimeTimeSelector_CheckedChanged(object sender, int index)
		{
			// Checks from senders that are not CheckableIconFont, or whose Id is -1, select
			// nothing.
			if (!(sender is CheckableIconFont checkableIconFont) || checkableIconFont.Id == -1) return;
			channelController.SelectPrimeTimeCommand.Execute(index);
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (disposed) return;
			disposed = true;
			if (disposing)
			{
				PrimeTimeSelector.CheckedChanged -= PrimeTimeSelector_CheckedChanged;
				channelController.PrimeTimesLoaded -= TvGuideController_PrimeTimesLoaded;
				favoritesSubscription?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void ProgramListScrollToCurrent()
		{
			var index = 0;
			// The field is refreshed from BindingContext; if that is not a ChannelController, the
			// method returns.
			channelController = BindingContext as ChannelController;

			if (channelController == null || ProgramList.ItemsSource == null || channelController.Model.AvailableDays?.Any() != true) return;

			var tileModels = channelController.Model.ProgramsList;
			if (tileModels == null) return;
			// Only for today's schedule does a current program exist to scroll to.
			if (channelController.Model.AvailableDays.FirstOrDefault(c => c.Date == channelController.Model.SelectedDateTime)?.IsToday == true)
			{
				// Lands one item before the current program. For example, current at 5 scrolls to
				// 4; a result below 0 is clamped to 0.
				index = tileModels.IndexOf(c => c.IsCurrent) - 1;
				index = index > 0 ? index : 0;
				ProgramList.ScrollToItemWithIndex(index >= 0 ? index : 0, false);
			}
		}

		private void ProgramListScrollToHour(HourMinuteModel hourModel)
		{
			var index = 0;
			channelController = BindingContext as ChannelController;

			if (channelController == null || ProgramList.ItemsSource == null || channelController.Model.AvailableDays?.Any() != true) return;

			var tileModels = channelController.Model.ProgramsList;
			if (tileModels == null) return;
			// Finds the program whose time-of-day span holds the hour, start inclusive and stop
			// exclusive. For example, 20:00 matches 19:30–20:45 at index 7, and the list scrolls
			// to 6.
			index = tileModels.IndexOf(p => p.Start.TimeOfDay <= hourModel.ToTimeSpan() && p.Stop.TimeOfDay > hourModel.ToTimeSpan());
			index = index > 0 ? index - 1 : 0;
			ProgramList.ScrollToItemWithIndex(index, false);
		}

		private void FavoritesStatusUpdated(bool? isFavorite)
		{
			// Any toolbar item past the first is taken to be the favourite icon, and it is
			// replaced rather than stacked.
			if (ToolbarItems.Count > 1) ToolbarItems.Remove(ToolbarItems.Last());
			if (!isFavorite.HasValue || !Application.Current.Resources.TryGetValue("ColorPrimaryContrast", out var primaryContrast)) return;
			// The icon follows the selected channel's IsFavourite, not the pushed value, which
			// only gates whether any icon is shown.
			if (channelController.Model.SelectedChannel.IsFavourite)
				ToolbarItems.Add(new ToolbarItem {Order = ToolbarItemOrder.Primary, IconImageSource = GetFontImageSource("FontIconAddedToFavorites", 24, (Color)primaryContrast), Command = channelController.FavouriteIconClickedCommand });
			else
				ToolbarItems.Add(new ToolbarItem {Order = ToolbarItemOrder.Primary, IconImageSource = GetFontImageSource("FontIconRemovedFromFavorites", 24, (Color)primaryContrast), Command = channelController.FavouriteIconClickedCommand });
			// The page is refreshed so the replaced toolbar item appears.
			PageActions.UpdateCurrentPage();
		}
	}
}
