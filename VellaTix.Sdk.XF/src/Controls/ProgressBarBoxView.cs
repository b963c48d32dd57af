using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A bar filled to Progress (0 to 1) of its width.
    /// </summary>
    public class ProgressBarBoxView : BoxView
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(ProgressBarBoxView), 0d);

        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(ProgressBarBoxView), Color.Default);

        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }

        /// <summary>
        /// Colour of the filled part; the BoxView's Color is the unfilled track.
        /// </summary>
        public Color ProgressColor { get => (Color)GetValue(ProgressColorProperty); set => SetValue(ProgressColorProperty, value); }
    }
}
