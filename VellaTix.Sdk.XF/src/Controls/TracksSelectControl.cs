using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The iOS list of tracks to choose from (BindableLayout.ItemsSource): one row per option
    /// showing its Name; tapping a row runs TapCommand with the option.
    /// </summary>
    public class TracksSelectControl : StackLayout
    {
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(TracksSelectControl));

        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }

        public TracksSelectControl()
        {
            BindableLayout.SetItemTemplate(this, new DataTemplate(() =>
            {
                var label = new Label { Padding = new Thickness(16, 12) };
                label.SetBinding(Label.TextProperty, "Name");
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TapCommand), source: this));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                label.GestureRecognizers.Add(tap);
                return label;
            }));
        }
    }
}
