/*
 * Holds the colours and sizes of the two glyphs of a play button as bindable properties on a Grid,
 * so markup using the control can bind or style them. The type adds no children of its own, and
 * changing a value only raises the usual property-change notification.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A play button: an inner icon over an outer circle, each with its colour and size.
    /// </summary>
    public class PlayControl : Grid
    {
        public static readonly BindableProperty InsideIconColorProperty = BindableProperty.Create(nameof(InsideIconColor), typeof(Color), typeof(PlayControl), Color.Default);
        /// <summary>
        /// Sizes default to 0 and colours to Color.Default until they are set.
        /// </summary>
        public static readonly BindableProperty InsideIconSizeProperty = BindableProperty.Create(nameof(InsideIconSize), typeof(double), typeof(PlayControl), 0d);
        public static readonly BindableProperty OutsideIconColorProperty = BindableProperty.Create(nameof(OutsideIconColor), typeof(Color), typeof(PlayControl), Color.Default);
        public static readonly BindableProperty OutsideIconSizeProperty = BindableProperty.Create(nameof(OutsideIconSize), typeof(double), typeof(PlayControl), 0d);

        public Color InsideIconColor { get => (Color)GetValue(InsideIconColorProperty); set => SetValue(InsideIconColorProperty, value); }
        public double InsideIconSize { get => (double)GetValue(InsideIconSizeProperty); set => SetValue(InsideIconSizeProperty, value); }
        public Color OutsideIconColor { get => (Color)GetValue(OutsideIconColorProperty); set => SetValue(OutsideIconColorProperty, value); }
        public double OutsideIconSize { get => (double)GetValue(OutsideIconSizeProperty); set => SetValue(OutsideIconSizeProperty, value); }
    }
}
