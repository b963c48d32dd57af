using Platform = Xamarin.Essentials.Platform;

namespace VellaTix.Sdk.XF.Droid.Utils
{
    public static class SoftwareButtonsUtil
    {
        /// <summary>
        /// True when the window reserves room for an on-screen navigation bar (bottom or side
        /// inset); devices with hardware buttons report none.
        /// </summary>
        public static bool HasSoftwareNavigationButtons
        {
            get
            {
                var insets = Platform.CurrentActivity?.Window?.DecorView?.RootWindowInsets;
                return insets != null && (insets.StableInsetBottom > 0 || insets.StableInsetLeft > 0 || insets.StableInsetRight > 0);
            }
        }
    }
}
