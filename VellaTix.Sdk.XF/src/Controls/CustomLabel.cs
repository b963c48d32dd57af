using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A label whose text may end truncated with an ellipsis and whose line height is a multiple of
    /// the font size.
    /// </summary>
    public class CustomLabel : Label
    {
        public static readonly BindableProperty IsEndTruncationEnabledProperty = BindableProperty.Create(nameof(IsEndTruncationEnabled), typeof(bool), typeof(CustomLabel), false);
        public static readonly BindableProperty LineHeightMultipleProperty = BindableProperty.Create(nameof(LineHeightMultiple), typeof(double), typeof(CustomLabel), 1d);

        public bool IsEndTruncationEnabled { get => (bool)GetValue(IsEndTruncationEnabledProperty); set => SetValue(IsEndTruncationEnabledProperty, value); }
        /// <summary>
        /// Extra space between lines, applied by the platform renderer (0: the font's own spacing).
        /// </summary>
        public static readonly BindableProperty LineSpacingProperty = BindableProperty.Create(nameof(LineSpacing), typeof(double), typeof(CustomLabel), 0d);

        public double LineSpacing { get => (double)GetValue(LineSpacingProperty); set => SetValue(LineSpacingProperty, value); }

        public double LineHeightMultiple { get => (double)GetValue(LineHeightMultipleProperty); set => SetValue(LineHeightMultipleProperty, value); }
    }
}
