/*
 * Converts dp to pixels and reports the display size and the status bar height for the current
 * activity.
 */
using Android.Graphics;
using Android.Runtime;

using Plugin.CurrentActivity;
using VellaTix.Sdk.Lib.Droid.Services;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidMetricsService : IMetricsService
    {
        Point displaySize;

        public int DpToPx(int dp, Android.Content.Context ctx)
        {
            float density = ctx.Resources.DisplayMetrics.Density;
            // Rounds to the nearest pixel: 10 dp at density 2.625 is 26.25, returned as 26.
            return (int)System.Math.Round((double)(dp * density));
        }

        public Point GetDisplaySize(Android.Content.Context context)
        {
            // Measured once and cached for the life of this instance, so later calls ignore their
            // context and any later change in size.
            if (displaySize == null)
            {
                var display = context.GetSystemService(Android.Content.Context.WindowService).JavaCast<Android.Views.IWindowManager>().DefaultDisplay;
                var size = new Point();
                display.GetSize(size);

                var x = size.X;
                var y = size.Y;
                displaySize = new Point(x, y);
            }

            return displaySize;
        }

        public double GetStatusBarHeightInPixels()
        {
            var currentActivity = CrossCurrentActivity.Current.Activity;

            using (var windowVisibleDisplayRectangle = new Rect())
            {
                currentActivity.Window.DecorView.GetWindowVisibleDisplayFrame(windowVisibleDisplayRectangle);
                // The top of the window's visible frame is taken as the status bar height.
                return windowVisibleDisplayRectangle.Top;
            }
        }

        public double GetStatusBarHeightInDp()
        {
            // Divides by the system density: 63 px / 2.625 = 24 dp.
            return GetStatusBarHeightInPixels()/ Android.Content.Res.Resources.System.DisplayMetrics.Density ;
        }
    }
}
