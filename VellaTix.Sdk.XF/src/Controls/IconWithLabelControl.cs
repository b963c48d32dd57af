/*
 * Stacks a platform-specific icon glyph over an optional caption and makes the whole stack
 * tappable. Icon texts, caption and command flow in through bindings whose source is the control
 * itself, so they keep working whatever BindingContext the page gives it. The icon's font family
 * is read once, at construction, from the application resource keyed IconFont. If that key is
 * missing, the icon keeps the default font.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// An icon glyph (per platform) above a label; tapping it runs TapCommand.
    /// </summary>
    public class IconWithLabelControl : StackLayout
    {
        public static readonly BindableProperty IconAndroidProperty = BindableProperty.Create(nameof(IconAndroid), typeof(string), typeof(IconWithLabelControl));
        public static readonly BindableProperty IconIosProperty = BindableProperty.Create(nameof(IconIos), typeof(string), typeof(IconWithLabelControl));
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(IconWithLabelControl));
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(IconWithLabelControl));
        public static readonly BindableProperty TapCommandParameterProperty = BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(IconWithLabelControl));

        public string IconAndroid { get => (string)GetValue(IconAndroidProperty); set => SetValue(IconAndroidProperty, value); }
        public string IconIos { get => (string)GetValue(IconIosProperty); set => SetValue(IconIosProperty, value); }
        public string LabelText { get => (string)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public object TapCommandParameter { get => (object)GetValue(TapCommandParameterProperty); set => SetValue(TapCommandParameterProperty, value); }

        public IconWithLabelControl()
        {
            var icon = new IconFont { HorizontalOptions = LayoutOptions.Center };
            // IconFont turns these two texts into its displayed Text for the running platform.
            icon.SetBinding(IconFont.TextAndroidProperty, new Binding(nameof(IconAndroid), source: this));
            icon.SetBinding(IconFont.TextIosProperty, new Binding(nameof(IconIos), source: this));
            // Guards against building the control before an Application or its resources exist.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("IconFont", out var fontFamily))
            {
                icon.FontFamily = fontFamily.ToString();
            }
            var label = new Label { HorizontalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(LabelText), source: this));
            // Caption visibility follows LabelText through NullValueToBoolConverter, so whether
            // the caption is shown is whatever that converter returns for the current text.
            label.SetBinding(IsVisibleProperty, new Binding(nameof(LabelText), source: this, converter: new Converters.NullValueToBoolConverter()));
            Children.Add(icon);
            Children.Add(label);

            // The recognizer sits on the StackLayout rather than on the icon, so taps on the
            // caption and anywhere else in the stack's bounds also run TapCommand.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TapCommand), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(TapCommandParameter), source: this));
            GestureRecognizers.Add(tap);
        }
    }
}
