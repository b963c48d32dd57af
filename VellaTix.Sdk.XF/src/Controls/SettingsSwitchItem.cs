/*
 * Puts an activity indicator and a switch in the same grid cell and lets the owner show either,
 * both or neither through IsIndicatorVisible and IsSwitchVisible. The switch state is bound
 * two-way to SwitchValue. Every Toggled event is forwarded to ToggledCommand with the new value.
 * TrackColor and ThumbColor are passed to the switch as its on colour and thumb colour.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The switch of a settings row: SwitchValue two-way, ToggledCommand run on each toggle, or a
    /// busy indicator instead of the switch.
    /// </summary>
    public class SettingsSwitchItem : ContentView
    {
        /// <summary>
        /// Two-way by default, so a value the user toggles flows back to a bound view model without
        /// the page asking for it.
        /// </summary>
        public static readonly BindableProperty SwitchValueProperty = BindableProperty.Create(nameof(SwitchValue), typeof(bool), typeof(SettingsSwitchItem), false, BindingMode.TwoWay);
        public static readonly BindableProperty ToggledCommandProperty = BindableProperty.Create(nameof(ToggledCommand), typeof(ICommand), typeof(SettingsSwitchItem));
        /// <summary>
        /// Drives both the visibility and the spinning of the indicator, so it animates only while
        /// it is shown.
        /// </summary>
        public static readonly BindableProperty IsIndicatorVisibleProperty = BindableProperty.Create(nameof(IsIndicatorVisible), typeof(bool), typeof(SettingsSwitchItem), false);
        public static readonly BindableProperty IsSwitchVisibleProperty = BindableProperty.Create(nameof(IsSwitchVisible), typeof(bool), typeof(SettingsSwitchItem), true);
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(SettingsSwitchItem), Color.Default);
        public static readonly BindableProperty ThumbColorProperty = BindableProperty.Create(nameof(ThumbColor), typeof(Color), typeof(SettingsSwitchItem), Color.Default);
        public static readonly BindableProperty DisabledTrackColorProperty = BindableProperty.Create(nameof(DisabledTrackColor), typeof(Color), typeof(SettingsSwitchItem), Color.Default);
        public static readonly BindableProperty DisabledThumbColorProperty = BindableProperty.Create(nameof(DisabledThumbColor), typeof(Color), typeof(SettingsSwitchItem), Color.Default);

        public bool SwitchValue { get => (bool)GetValue(SwitchValueProperty); set => SetValue(SwitchValueProperty, value); }
        public ICommand ToggledCommand { get => (ICommand)GetValue(ToggledCommandProperty); set => SetValue(ToggledCommandProperty, value); }
        public bool IsIndicatorVisible { get => (bool)GetValue(IsIndicatorVisibleProperty); set => SetValue(IsIndicatorVisibleProperty, value); }
        public bool IsSwitchVisible { get => (bool)GetValue(IsSwitchVisibleProperty); set => SetValue(IsSwitchVisibleProperty, value); }
        public Color TrackColor { get => (Color)GetValue(TrackColorProperty); set => SetValue(TrackColorProperty, value); }
        public Color ThumbColor { get => (Color)GetValue(ThumbColorProperty); set => SetValue(ThumbColorProperty, value); }
        public Color DisabledTrackColor { get => (Color)GetValue(DisabledTrackColorProperty); set => SetValue(DisabledTrackColorProperty, value); }
        public Color DisabledThumbColor { get => (Color)GetValue(DisabledThumbColorProperty); set => SetValue(DisabledThumbColorProperty, value); }

        public SettingsSwitchItem()
        {
            var indicator = new ActivityIndicator();
            indicator.SetBinding(IsVisibleProperty, new Binding(nameof(IsIndicatorVisible), source: this));
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsIndicatorVisible), source: this));

            var toggle = new Switch();
            // Because this binding is two-way, changing SwitchValue from code also flips the
            // switch and raises Toggled, so ToggledCommand runs for programmatic changes as well
            // as for taps.
            toggle.SetBinding(Switch.IsToggledProperty, new Binding(nameof(SwitchValue), BindingMode.TwoWay, source: this));
            toggle.SetBinding(IsVisibleProperty, new Binding(nameof(IsSwitchVisible), source: this));
            toggle.SetBinding(Switch.OnColorProperty, new Binding(nameof(TrackColor), source: this));
            toggle.SetBinding(Switch.ThumbColorProperty, new Binding(nameof(ThumbColor), source: this));
            toggle.Toggled += (sender, e) =>
            {
                // The new switch value goes to both CanExecute and Execute. With no command, or
                // when CanExecute is false, the toggle still happens and only the command is
                // skipped.
                if (ToggledCommand?.CanExecute(e.Value) == true)
                {
                    ToggledCommand.Execute(e.Value);
                }
            };

            // Both children share the single cell, so when both are visible the indicator and the
            // switch are drawn on top of each other.
            Content = new Grid { Children = { indicator, toggle } };
        }
    }
}
