/*
 * A View that only carries the values a ring-shaped progress indicator is drawn from. It has a
 * current value and its maximum, two colours, and one thickness setting for Android and another
 * for iOS. Nothing here clamps Progress against Max or draws anything, so those values reach the
 * screen as they are set.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A ring filled to Progress of Max, with the stroke width (Android) or thickness ratio (iOS)
    /// of the ring.
    /// </summary>
    public class CircularProgress : View
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(CircularProgress), 0d);
        /// <summary>
        /// Defaults to 1, so with the defaults a Progress of 0.5 means half the ring.
        /// </summary>
        public static readonly BindableProperty MaxProperty = BindableProperty.Create(nameof(Max), typeof(double), typeof(CircularProgress), 1d);
        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(CircularProgress), Color.Default);
        public static readonly BindableProperty ProgressBackgroundColorProperty = BindableProperty.Create(nameof(ProgressBackgroundColor), typeof(Color), typeof(CircularProgress), Color.Default);
        /// <summary>
        /// Both thickness settings default to 0. One is a stroke width used on Android, and the
        /// other is a ratio used on iOS, so they are set separately.
        /// </summary>
        public static readonly BindableProperty CirceStrokeWidthDroidProperty = BindableProperty.Create(nameof(CirceStrokeWidthDroid), typeof(double), typeof(CircularProgress), 0d);
        public static readonly BindableProperty ThicknessRatioIosProperty = BindableProperty.Create(nameof(ThicknessRatioIos), typeof(double), typeof(CircularProgress), 0d);

        /// <summary>
        /// Progress is not limited here. Values below 0 or above Max are stored unchanged.
        /// </summary>
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public double Max { get => (double)GetValue(MaxProperty); set => SetValue(MaxProperty, value); }
        public Color ProgressColor { get => (Color)GetValue(ProgressColorProperty); set => SetValue(ProgressColorProperty, value); }
        public Color ProgressBackgroundColor { get => (Color)GetValue(ProgressBackgroundColorProperty); set => SetValue(ProgressBackgroundColorProperty, value); }
        public double CirceStrokeWidthDroid { get => (double)GetValue(CirceStrokeWidthDroidProperty); set => SetValue(CirceStrokeWidthDroidProperty, value); }
        public double ThicknessRatioIos { get => (double)GetValue(ThicknessRatioIosProperty); set => SetValue(ThicknessRatioIosProperty, value); }
    }
}
