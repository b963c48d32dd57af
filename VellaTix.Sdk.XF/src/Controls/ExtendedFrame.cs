/*
 * A Frame that carries an outline width plus a shadow opacity and radius. It only stores these
 * values and applies none of them itself.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A frame with an outline width and, on iOS, a shadow of its own opacity and radius.
    /// </summary>
    public class ExtendedFrame : Frame
    {
        /// <summary>
        /// Defaults to 0, as do both shadow properties.
        /// </summary>
        public static readonly BindableProperty OutlineWidthProperty = BindableProperty.Create(nameof(OutlineWidth), typeof(double), typeof(ExtendedFrame), 0d);
        /// <summary>
        /// Typed float, unlike the two double properties beside it, so a value written from code is
        /// stored as a float.
        /// </summary>
        public static readonly BindableProperty IosShadowOpacityProperty = BindableProperty.Create(nameof(IosShadowOpacity), typeof(float), typeof(ExtendedFrame), 0f);
        public static readonly BindableProperty ShadowRadiusProperty = BindableProperty.Create(nameof(ShadowRadius), typeof(double), typeof(ExtendedFrame), 0d);

        public double OutlineWidth { get => (double)GetValue(OutlineWidthProperty); set => SetValue(OutlineWidthProperty, value); }
        public float IosShadowOpacity { get => (float)GetValue(IosShadowOpacityProperty); set => SetValue(IosShadowOpacityProperty, value); }
        public double ShadowRadius { get => (double)GetValue(ShadowRadiusProperty); set => SetValue(ShadowRadiusProperty, value); }
    }
}
