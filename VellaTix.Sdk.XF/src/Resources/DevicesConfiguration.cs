using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources
{
    /// <summary>
    /// Device-dependent measures used when the style dictionary is built.
    /// </summary>
    public static class DevicesConfiguration
    {
        /// <summary>
        /// Height of the app logo in the header, in device-independent units.
        /// </summary>
        private const double AppLogoHeight = 32d;

        /// <summary>
        /// The app logo height rounded so that it covers a whole number of physical pixels at the
        /// device's scaling factor (unscaled when the platform gives none).
        /// </summary>
        public static double GetAppLogoHeightPixelPerfectDensityIndependent()
        {
            var scale = Device.Info?.ScalingFactor ?? 1d;
            if (scale <= 0)
            {
                return AppLogoHeight;
            }

            return Math.Round(AppLogoHeight * scale) / scale;
        }
    }
}
