/*
 * A tappable play icon whose tap runs PlayCommand with the control's binding context as the
 * parameter. The recognizer's command is bound to the control's own PlayCommand. Once TapAreaSize
 * is set, it fixes the requested width and height to the same value, so the tap target is square.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A play icon of IconSize that runs PlayCommand when tapped.
    /// </summary>
    public class PlayableControl : ContentView
    {
        public static readonly BindableProperty PlayCommandProperty = BindableProperty.Create(nameof(PlayCommand), typeof(ICommand), typeof(PlayableControl));
        /// <summary>
        /// IconSize defaults to 24 and has no change callback in this type.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(PlayableControl), 24d);

        /// <summary>
        /// Side of the square that reacts to taps (the control's requested width and height).
        /// </summary>
        public static readonly BindableProperty TapAreaSizeProperty = BindableProperty.Create(nameof(TapAreaSize), typeof(double), typeof(PlayableControl), -1d,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (PlayableControl)bindable;
                // Setting TapAreaSize back to -1 restores the unset size request of Xamarin.Forms
                // and lets the layout size the control again.
                control.WidthRequest = (double)newValue;
                control.HeightRequest = (double)newValue;
            });

        public double TapAreaSize { get => (double)GetValue(TapAreaSizeProperty); set => SetValue(TapAreaSizeProperty, value); }

        public ICommand PlayCommand { get => (ICommand)GetValue(PlayCommandProperty); set => SetValue(PlayCommandProperty, value); }
        public double IconSize { get => (double)GetValue(IconSizeProperty); set => SetValue(IconSizeProperty, value); }

        public PlayableControl()
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(PlayCommand), source: this));
            // The path "." with no source binds the whole binding context rather than one of its
            // properties, so the command receives the bound item itself.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            GestureRecognizers.Add(tap);
        }
    }
}
