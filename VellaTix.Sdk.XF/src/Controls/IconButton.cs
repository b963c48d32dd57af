/*
 * A Frame without a shadow whose content is a centred row of an IconFont glyph and a label. The
 * control's properties feed that content through bindings set in the constructor: both icon texts,
 * the label text, and a single ColorControl for both. A tap recognizer is bound to TapCommand, so
 * whatever command is current runs on a tap. The icon's font family is taken once from the
 * application resources.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// An outlined button: an icon glyph (per platform) and a label in ColorControl; tapping it
    /// runs TapCommand.
    /// </summary>
    public class IconButton : Frame
    {
        public static readonly BindableProperty IconAndroidProperty = BindableProperty.Create(nameof(IconAndroid), typeof(string), typeof(IconButton));
        public static readonly BindableProperty IconIosProperty = BindableProperty.Create(nameof(IconIos), typeof(string), typeof(IconButton));
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(IconButton));
        public static readonly BindableProperty ColorControlProperty = BindableProperty.Create(nameof(ColorControl), typeof(Color), typeof(IconButton), Color.Default);
        /// <summary>
        /// Defaults to 0. This class only stores the value.
        /// </summary>
        public static readonly BindableProperty OutlineWidthProperty = BindableProperty.Create(nameof(OutlineWidth), typeof(double), typeof(IconButton), 0d);
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(IconButton));

        public string IconAndroid { get => (string)GetValue(IconAndroidProperty); set => SetValue(IconAndroidProperty, value); }
        public string IconIos { get => (string)GetValue(IconIosProperty); set => SetValue(IconIosProperty, value); }
        public string LabelText { get => (string)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
        public Color ColorControl { get => (Color)GetValue(ColorControlProperty); set => SetValue(ColorControlProperty, value); }
        public double OutlineWidth { get => (double)GetValue(OutlineWidthProperty); set => SetValue(OutlineWidthProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }

        public IconButton()
        {
            // Turned off here, so the button shows no shadow until HasShadow is set again.
            HasShadow = false;
            // Both TextAndroid and TextIos are bound, so each platform's glyph is in place however
            // IconFont chooses between them.
            var icon = new IconFont { VerticalTextAlignment = TextAlignment.Center };
            icon.SetBinding(IconFont.TextAndroidProperty, new Binding(nameof(IconAndroid), source: this));
            icon.SetBinding(IconFont.TextIosProperty, new Binding(nameof(IconIos), source: this));
            // The same ColorControl is bound to the icon here and to the label below, so one
            // setting colours both.
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(ColorControl), source: this));
            // Read once during construction. A missing application or key leaves the icon in the
            // default font.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("IconFont", out var fontFamily))
            {
                icon.FontFamily = fontFamily.ToString();
            }
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(LabelText), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(ColorControl), source: this));
            // Centred horizontally, so the icon and label stay together in the middle of the
            // frame.
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { icon, label } };

            var tap = new TapGestureRecognizer();
            // Bound rather than assigned, so replacing TapCommand later takes effect. While
            // TapCommand is null, a tap does nothing.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TapCommand), source: this));
            GestureRecognizers.Add(tap);
        }
    }
}
