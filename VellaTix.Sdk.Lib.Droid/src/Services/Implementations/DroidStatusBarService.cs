/*
 * Measures and toggles the Android status bar for the current activity. The bar's height is taken
 * from the top of the window's visible display frame. When there is no current activity, the
 * height is 0 and the toggles do nothing.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
	public class DroidStatusBarService : IStatusBarService
	{
		public double GetStatusBarHeightInDIu()
		{
			return GetStatusBarHeightInPixels() / Resources.System.DisplayMetrics.Density;
		}

		public double GetStatusBarHeightInPixels()
		{
			var androidActivity = Platform.CurrentActivity;

			if (androidActivity is null)
			{
				return 0;
			}

			using var rect = new Rect();
			var window = androidActivity.Window;

			window.DecorView.GetWindowVisibleDisplayFrame(rect);

			// The visible frame begins below the status bar, so its top offset is used as the bar
			// height in pixels.
			return rect.Top;
		}

		public void HideStatusBar()
		{
			var activity = Platform.CurrentActivity;

			if (activity is null)
			{
				return;
			}

			// Window attributes are changed on the main thread, and the modified attributes are
			// assigned back so the window applies them.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				var attrs = activity.Window.Attributes;
				attrs.Flags |= WindowManagerFlags.Fullscreen;

				activity.Window.Attributes = attrs;
			});
		}

		public void ShowStatusBar()
		{
			var activity = Platform.CurrentActivity;

			if (activity is null)
			{
				return;
			}

			MainThread.BeginInvokeOnMainThread(() =>
			{
				var attrs = activity.Window.Attributes;
				// Clears only the Fullscreen flag and leaves the other window flags as they were.
				attrs.Flags &= ~WindowManagerFlags.Fullscreen;

				activity.Window.Attributes = attrs;
			});
		}
	}
}
