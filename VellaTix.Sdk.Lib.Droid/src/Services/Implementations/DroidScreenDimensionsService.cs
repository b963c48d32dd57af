/*
 * Reports screen size from the application's display metrics and fixes the axes by device idiom.
 * On phones, height is the longer side and width the shorter; on other idioms it is the reverse.
 * DIu values divide pixels by the display density.
 */
using Android.App;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
	public class DroidScreenDimensionsService : IScreenDimensionsService
	{
		public double GetScreenHeightDIu()
		{
			var height = (double)Application.Context.Resources.DisplayMetrics.HeightPixels;
			var width = (double)Application.Context.Resources.DisplayMetrics.WidthPixels;

			// Example: a phone in landscape reporting 1920 x 1080 px at density 3 still returns
			// height 640 and width 360.
			if (DeviceInfo.Idiom == DeviceIdiom.Phone)
			{
				return height < width
					? width / Application.Context.Resources.DisplayMetrics.Density
					: height / Application.Context.Resources.DisplayMetrics.Density;
			}

			// Non-phone idioms get the shorter side as height, so orientation doesn't change the
			// result.
			return height > width
				? width / Application.Context.Resources.DisplayMetrics.Density
				: height / Application.Context.Resources.DisplayMetrics.Density;
		}

		public double GetScreenWidthDIu()
		{
			var height = (double)Application.Context.Resources.DisplayMetrics.HeightPixels;
			var width = (double)Application.Context.Resources.DisplayMetrics.WidthPixels;

			if (DeviceInfo.Idiom == DeviceIdiom.Phone)
			{
				return height < width
					? height / Application.Context.Resources.DisplayMetrics.Density
					: width / Application.Context.Resources.DisplayMetrics.Density;
			}

			return height > width
				? height / Application.Context.Resources.DisplayMetrics.Density
				: width / Application.Context.Resources.DisplayMetrics.Density;
		}

		public double GetScreenHeightPx()
		{
			var height = (double)Application.Context.Resources.DisplayMetrics.HeightPixels;
			var width = (double)Application.Context.Resources.DisplayMetrics.WidthPixels;

			if (DeviceInfo.Idiom == DeviceIdiom.Phone)
			{
				return height < width ? width : height;
			}

			return height > width ? width : height;
		}

		/// <summary>
		/// Unlike the other three methods, this returns the raw current pixel width with no
		/// idiom-based swap.
		/// </summary>
		public double GetScreenWidthPx()
		{
			return Application.Context.Resources.DisplayMetrics.WidthPixels;
		}
	}
}
