/*
 * A BoxView that only holds a gradient's start colour, end colour and angle in degrees. Nothing
 * here paints the gradient or limits the angle.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A box filled with a linear gradient from StartColor to EndColor at AngleGradient degrees.
    /// </summary>
    public class GradientBoxView : BoxView
    {
        /// <summary>
        /// Both colours default to Color.Default.
        /// </summary>
        public static readonly BindableProperty StartColorProperty = BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(GradientBoxView), Color.Default);
        public static readonly BindableProperty EndColorProperty = BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(GradientBoxView), Color.Default);
        /// <summary>
        /// Defaults to 0 degrees. Values outside 0 to 360 are stored unchanged.
        /// </summary>
        public static readonly BindableProperty AngleGradientProperty = BindableProperty.Create(nameof(AngleGradient), typeof(double), typeof(GradientBoxView), 0d);

        public Color StartColor { get => (Color)GetValue(StartColorProperty); set => SetValue(StartColorProperty, value); }
        public Color EndColor { get => (Color)GetValue(EndColorProperty); set => SetValue(EndColorProperty, value); }
        public double AngleGradient { get => (double)GetValue(AngleGradientProperty); set => SetValue(AngleGradientProperty, value); }
    }
}
