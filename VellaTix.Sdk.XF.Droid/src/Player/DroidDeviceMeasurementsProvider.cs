/*
 * Converts between Android pixels and the device-independent units Forms uses, and reads the
 * application context's display metrics again on every call. Density is pixels per dp, so dividing
 * by it gives dp and multiplying by it gives pixels.
 */
using Android.App;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;
using View = Xamarin.Forms.View;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// The screen and Forms containers in device-independent units (dp), and the conversion of
    /// player measurements to the screen's pixels (IPlayerMeasurementsCalculator).
    /// </summary>
    public class DroidDeviceMeasurementsProvider : IDeviceXFMeasurementsProvider, IPlayerMeasurementsCalculator
    {
        private static Android.Util.DisplayMetrics Metrics => Application.Context.Resources.DisplayMetrics;

        /// <summary>
        /// Example: 1080 pixels at a density of 2.625 gives a width of about 411 dp.
        /// </summary>
        public PlayerMeasurements GetDeviceMeasurements() => new PlayerMeasurements
        {
            Width = Metrics.WidthPixels / Metrics.Density,
            Height = Metrics.HeightPixels / Metrics.Density,
        };

        public PlayerMeasurements GetRealDeviceMeasurements() => new PlayerMeasurements
        {
            Width = Metrics.WidthPixels,
            Height = Metrics.HeightPixels,
        };

        /// <summary>
        /// Before layout Width and Height are not positive, so the requested sizes are used
        /// instead; Left and Top are the view's X and Y.
        /// </summary>
        public PlayerMeasurements GetContainerMeasurements(View container) => new PlayerMeasurements
        {
            Left = container.X,
            Top = container.Y,
            Width = container.Width > 0 ? container.Width : container.WidthRequest,
            Height = container.Height > 0 ? container.Height : container.HeightRequest,
        };

        public PlayerMeasurements GetNativeMeasurements(PlayerMeasurements deviceIndependentMeasurements)
        {
            // Null in gives null out.
            if (deviceIndependentMeasurements == null)
            {
                return null;
            }

            // Density is read once so all four values scale alike; for example, Left 10 at density
            // 3 becomes 30 pixels, and Rotation passes through unchanged because it has no unit.
            var density = Metrics.Density;
            return new PlayerMeasurements
            {
                Left = deviceIndependentMeasurements.Left * density,
                Top = deviceIndependentMeasurements.Top * density,
                Width = deviceIndependentMeasurements.Width * density,
                Height = deviceIndependentMeasurements.Height * density,
                Rotation = deviceIndependentMeasurements.Rotation,
            };
        }
    }
}
