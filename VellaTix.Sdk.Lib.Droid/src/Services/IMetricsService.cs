using Android.Content;
using Android.Graphics;

namespace VellaTix.Sdk.Lib.Droid.Services
{
    /// <summary>
    /// Display measures of the device: dp to pixels, display size and status bar height.
    /// </summary>
    public interface IMetricsService
    {
        int DpToPx(int dp, Context ctx);

        Point GetDisplaySize(Context context);

        double GetStatusBarHeightInPixels();

        double GetStatusBarHeightInDp();
    }
}
