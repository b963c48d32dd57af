/*
 * An Android popup that lets the user pick one playback limit from a radio group bound to the
 * controller's model, and sizes itself around that content. The constructor resolves its services,
 * reads the navigation bar height resource, sets padding for a provisional 280-unit square and
 * then fills the radio group. When the page appears, the vertical padding is recomputed from
 * measured heights. A checked change unselects the first selected model item and selects the one
 * at the reported index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class PlaybackLimitChangeAndroidPage : BasePopupPage
	{
		bool                          disposed;
		List<string>                  watchingLimitsList;
		IScreenDimensionsManager      screenDimensionsManager;
		int                           navigationBarHeight;
		PlaybackLimitChangeController playbackLimitChangeController;

		public PlaybackLimitChangeAndroidPage ()
		{
			InitializeComponent ();

			AnalyticsPageName            = "Playback limit change screen";
			playbackLimitChangeController = GetDependency<PlaybackLimitChangeController> ();
			BindingContext               = playbackLimitChangeController;
			screenDimensionsManager      = GetDependency<IScreenDimensionsManager> ();

			// If the resource is absent, navigationBarHeight stays 0 and no space is kept for the
			// bar.
			if (Application.Current.Resources.TryGetValue ("SpaceForVirtualNavigationBar", out object value))
			{
				navigationBarHeight = Convert.ToInt32 (value);
			}

			SetDefaultDimensionsForAlert ();
			CreateContent ();
		}

		#region Methods

		protected override void OnAppearing ()
		{
			base.OnAppearing ();

			// Posted to the main thread queue so the measurement runs after OnAppearing returns
			// rather than inside it.
			Device.BeginInvokeOnMainThread (() =>
			{
				double radioGroupHeight = RadioGroupHeight ();
				CalculateNewHeightForAlert (radioGroupHeight);
			});
		}

		double RadioGroupHeight ()
		{
			var        customRadioButtons  = this.GetChildren<CustomRadioButton> ();
			CustomRadioButton [] arrangedRadioButtons = customRadioButtons as CustomRadioButton [] ?? customRadioButtons.ToArray ();
			if (arrangedRadioButtons.Any ())
			{
				// Two buttons 40 high with 8 between label and icon give 2 × (40 + 8) = 96.
				return arrangedRadioButtons.Sum (radioButton => radioButton.Height + radioButton.SpaceBetweenLabelAndIcon);
			}
			else
			{
				return 0d;
			}
		}

		void CreateContent ()
		{
			watchingLimitsList = playbackLimitChangeController.Model.WatchingLimitsList.Select (s => s.Text).ToList ();
			RadioGroup.ItemsSource = watchingLimitsList;
			RadioGroup.CheckedChanged += RadioGroup_CheckedChanged;
		}

		void RadioGroup_CheckedChanged (object sender, int e)
		{
			// Senders that are not CustomRadioButton, or whose Id is -1, change nothing.
			if (!(sender is CustomRadioButton customRadioButton) || customRadioButton.Id == -1)
			{
				return;
			}

			var selectedItem = playbackLimitChangeController.Model.WatchingLimitsList.FirstOrDefault (p => p.IsSelected);
			if (selectedItem != null)
			{
				selectedItem.IsSelected = false;
			}

			// An index past the end leaves no item selected, since the old selection was already
			// cleared.
			if (playbackLimitChangeController.Model.WatchingLimitsList.Count > e)
			{
				playbackLimitChangeController.Model.WatchingLimitsList [e].IsSelected = true;
			}
		}

		/// <summary>
		/// Height alert - screenHeight - stackTotalHeight - navigatinBarHeight
		/// Divide by 2. Dividing paddings in half for bottom and top.
		/// </summary>
		/// <param name="stackLayoutHeight"></param>
		void CalculateNewHeightForAlert (double stackLayoutHeight)
		{
			// Screen 800, bar 48, top 100, bottom 60, radio group 192 gives (800 − 48 − 100 − 60 −
			// 192) / 2 = 200 above and below.
			double paddingBetween = (screenDimensionsManager.ScreenHeightDIu - navigationBarHeight - TopContent.Height - BotttomContent.Height - stackLayoutHeight) / 2;
			// A negative or small result is raised to 48; left and right padding are kept.
			paddingBetween = Math.Max (paddingBetween, 48.0);
			Padding        = new Thickness (Padding.Left, paddingBetween, Padding.Right, paddingBetween);
		}

		void SetDefaultDimensionsForAlert ()
		{
			// A 360-wide screen gives (360 − 280) / 2 = 40 on each side.
			double widthPadding  = (screenDimensionsManager.ScreenWidthDIu - 280.0) / 2; //width of content - 280.
			double heightPadding = (screenDimensionsManager.ScreenHeightDIu - 280.0) / 2; // this height calculate after measure page
			Padding = new Thickness (widthPadding, heightPadding);
		}

		protected override void Dispose (bool disposing)
		{
			// Later calls return at once, so the handler is removed and the base disposed only
			// once.
			if (disposed)
			{
				return;
			}

			disposed = true;

			if (disposing)
			{
				RadioGroup.CheckedChanged -= RadioGroup_CheckedChanged;
			}

			base.Dispose (disposing);
		}

		#endregion
	}
}
