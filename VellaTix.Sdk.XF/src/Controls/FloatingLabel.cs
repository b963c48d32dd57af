using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// An entry whose placeholder floats above the text; for passwords it may offer a button that
    /// shows the text.
    /// </summary>
    public class FloatingLabel : Entry
    {
        public static readonly BindableProperty IsPasswordVisibilityButtonEnabledProperty = BindableProperty.Create(nameof(IsPasswordVisibilityButtonEnabled), typeof(bool), typeof(FloatingLabel), false);

        public bool IsPasswordVisibilityButtonEnabled { get => (bool)GetValue(IsPasswordVisibilityButtonEnabledProperty); set => SetValue(IsPasswordVisibilityButtonEnabledProperty, value); }
    }
}
