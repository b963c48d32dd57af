/*
 * A ContentView holding a padded horizontal row of an icon label and a text label. Each label's
 * text and colour are bound to this view's properties, and the text is limited to Lines lines. The
 * icon's font family is read once, from the application resources, when the view is built.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A message box: an icon glyph and a text of at most Lines lines, each in its colour.
    /// </summary>
    public class ErrorBoxView : ContentView
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(ErrorBoxView));
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(ErrorBoxView), Color.Default);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ErrorBoxView));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ErrorBoxView), Color.Default);
        /// <summary>
        /// Defaults to 1, so the text shows one line unless more are allowed.
        /// </summary>
        public static readonly BindableProperty LinesProperty = BindableProperty.Create(nameof(Lines), typeof(int), typeof(ErrorBoxView), 1);

        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public int Lines { get => (int)GetValue(LinesProperty); set => SetValue(LinesProperty, value); }

        public ErrorBoxView()
        {
            var icon = new Label { VerticalTextAlignment = TextAlignment.Center };
            icon.SetBinding(Label.TextProperty, new Binding(nameof(Icon), source: this));
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));
            // Looks the key up only in Application.Current.Resources and only once, here. If the
            // application or the key is missing, the icon keeps the default font. A resource added
            // later is not picked up.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("IconFont", out var fontFamily))
            {
                icon.FontFamily = fontFamily.ToString();
            }

            // Tail truncation together with MaxLines bound to Lines cuts the text short with an
            // ellipsis once Lines lines are filled.
            var text = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            text.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            text.SetBinding(Label.MaxLinesProperty, new Binding(nameof(Lines), source: this));

            // A padding of 12 surrounds the row on every side, and the icon sits to the left of
            // the text.
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(12), Children = { icon, text } };
        }
    }
}
