/*
 * A Button that swaps its TextColor for DisabledButtonTextColor while disabled and puts the
 * previous colour back once re-enabled. The swap is skipped while DisabledButtonTextColor is
 * Color.Default.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A button with its own text colour while disabled.
    /// </summary>
    public class ExtendedButton : Button
    {
        public static readonly BindableProperty DisabledButtonTextColorProperty = BindableProperty.Create(nameof(DisabledButtonTextColor), typeof(Color), typeof(ExtendedButton), Color.Default, propertyChanged: (b, o, n) => ((ExtendedButton)b).UpdateTextColor());

        public Color DisabledButtonTextColor { get => (Color)GetValue(DisabledButtonTextColorProperty); set => SetValue(DisabledButtonTextColorProperty, value); }

        /// <summary>
        /// Holds the colour to restore on enable. It starts as Color.Default until a disable stores
        /// the real one.
        /// </summary>
        private Color enabledTextColor = Color.Default;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only IsEnabled changes trigger a swap. Changing DisabledButtonTextColor triggers one
            // through its own callback.
            if (propertyName == IsEnabledProperty.PropertyName)
            {
                UpdateTextColor();
            }
        }

        private void UpdateTextColor()
        {
            if (DisabledButtonTextColor == Color.Default)
            {
                return;
            }
            if (!IsEnabled)
            {
                // For example, with TextColor Black and a disabled colour of Gray, disabling
                // stores Black and shows Gray. If the text is already Gray, the earlier stored
                // colour is kept.
                if (TextColor != DisabledButtonTextColor)
                {
                    enabledTextColor = TextColor;
                }
                TextColor = DisabledButtonTextColor;
            }
            else if (TextColor == DisabledButtonTextColor)
            {
                TextColor = enabledTextColor;
            }
        }
    }
}
