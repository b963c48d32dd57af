using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Views
{
    /// <summary>
    /// The player progress slider: SafeMaximum sets the maximum only when it is above the minimum
    /// (a zero duration is ignored), and the thumb may be hidden.
    /// </summary>
    public class SliderView : Slider
    {
        public static readonly BindableProperty SafeMaximumProperty = BindableProperty.Create(nameof(SafeMaximum), typeof(double), typeof(SliderView), 0d, propertyChanged: OnSafeMaximumChanged);
        public static readonly BindableProperty IsThumbVisibleProperty = BindableProperty.Create(nameof(IsThumbVisible), typeof(bool), typeof(SliderView), true);

        public double SafeMaximum { get => (double)GetValue(SafeMaximumProperty); set => SetValue(SafeMaximumProperty, value); }
        public bool IsThumbVisible { get => (bool)GetValue(IsThumbVisibleProperty); set => SetValue(IsThumbVisibleProperty, value); }

        private static void OnSafeMaximumChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var slider = (SliderView)bindable;
            if (newValue is double maximum && maximum > slider.Minimum)
            {
                slider.Maximum = maximum;
            }
        }
    }
}
