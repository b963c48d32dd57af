/*
 * Converts density-independent units to pixels and reports screen and status-bar sizes from the
 * Android window. The display size is measured on the first call and cached in a field for later
 * calls. Status-bar values are read from the current activity's visible frame.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Xamarin.Essentials;
using Application = Android.App.Application;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidMetricsService : IMetricsService
    {
        private Point displaySize;

        public int DpToPx(int dp, Android.Content.Context ctx)
        {
            var density = ctx.Resources.DisplayMetrics.Density;
            // Rounds to the nearest pixel, so 10 dp at density 2.75 gives 27.5, which becomes 28
            // px.
            return (int) System.Math.Round(dp * density);
        }

        public Point GetDisplaySize(Android.Content.Context context)
        {
            if (displaySize != null)
                return displaySize;

            var viewBounds =
                context.GetSystemService(Android.Content.Context.WindowService).JavaCast<IWindowManager>()?
                    .CurrentWindowMetrics.Bounds;

            // Falls back to 1080×1920 when the window service or its bounds are unavailable.
            var screenWidth = viewBounds?.Width() ?? 1080;
            var screenHeight = viewBounds?.Height() ?? 1920;
            displaySize = new Point(screenWidth, screenHeight);

            return displaySize;
        }
        
        public double GetStatusBarHeightInPixels()
        {
            var window = Platform.CurrentActivity;

            using (var r = new Rect())
            {
                window.Window?.DecorView.GetWindowVisibleDisplayFrame(r);
                // The top of the visible frame is taken as the status bar height. When there is no
                // window, the empty Rect yields 0.
                return r.Top;
            }
        }
        
        public double GetStatusBarHeightInDp()
        {
            return GetStatusBarHeightInPixels() / Resources.System.DisplayMetrics.Density;
        }
    }
}
