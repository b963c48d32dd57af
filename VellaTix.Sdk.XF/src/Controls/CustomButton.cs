/*
 * Button variant that adds a string style tag and dims itself when disabled. Its own
 * IsEnabledProperty hides the inherited one, so bindings that name it reach a callback. That
 * callback copies the value onto the base IsEnabled and sets Opacity to 1 or to DisabledOpacity.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    [System.Obsolete("This control is deprecated, please use Dordenor.Sdk.XF.Controls.ExtendedButton instead.")]
    public class CustomButton : Button
    {
        public static readonly BindableProperty ButtonStyleProperty = BindableProperty.Create(propertyName: nameof(ButtonStyle), returnType: typeof(string), declaringType: typeof(CustomButton), defaultValue: "");

        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(propertyName: nameof(IsEnabled), returnType: typeof(bool), declaringType: typeof(CustomButton), defaultValue: true, propertyChanged: IsEnabledPropertyChanged);

        public static readonly BindableProperty DisabledOpacityProperty = BindableProperty.Create(propertyName: nameof(DisabledOpacity), returnType: typeof(double), declaringType: typeof(CustomButton), defaultValue: 0.26);


        public CustomButton()
        {
            // Default size applied at construction; a later FontSize assignment or style still
            // overrides it.
            FontSize = 16;
        }

        public string ButtonStyle
        {
            get => (string)GetValue(ButtonStyleProperty);
            set
            {
                // Ordinal check treats "Primary" and "primary" as different values; an equal value
                // returns before storing, so no change is raised.
                if (string.Equals(ButtonStyle, value, StringComparison.Ordinal))
                    return;

                SetValue(ButtonStyleProperty, value);
                OnPropertyChanged(nameof(ButtonStyle));
            }
        }

        static void IsEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var btn = (CustomButton)bindable;

            // A null new value counts as disabled.
            btn.IsEnabled = newValue != null ? (bool)newValue : false;

            if (btn.IsEnabled)
            {
                btn.Opacity = 1;
            }
            else
            {
                // With the default 0.26, a disabled button is drawn at 26% opacity, and enabling
                // it restores 1.
                btn.Opacity = btn.DisabledOpacity;
            }
        }

        public double DisabledOpacity
        {
            get => (double)GetValue(DisabledOpacityProperty);
            set
            {
                // Exact floating-point comparison: only an identical value skips the update.
                if (DisabledOpacity == value)
                    return;

                SetValue(DisabledOpacityProperty, value);
                OnPropertyChanged(nameof(DisabledOpacity));
            }
        }

    }
}
