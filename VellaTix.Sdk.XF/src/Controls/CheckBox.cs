/*
 * A horizontal StackLayout made of a mark label followed by a text label. Checked drives both the
 * mark's glyph and its colour through UpdateMark and raises CheckedChanged. A tap anywhere on the
 * layout flips Checked, so taps and bindings take the same path through the property callback.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A check box with its text (DefaultText): Checked two-way, toggled by a tap.
    /// </summary>
    public class CheckBox : StackLayout
    {
        /// <summary>
        /// The callback runs only when the value actually changes. It redraws the mark before
        /// notifying listeners, so handlers see the new glyph in place. Because the binding is
        /// two-way, a tap also updates the bound source.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => { var box = (CheckBox)b; box.UpdateMark(); box.CheckedChanged?.Invoke(box, (bool)n); });
        public static readonly BindableProperty DefaultTextProperty = BindableProperty.Create(nameof(DefaultText), typeof(string), typeof(CheckBox));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CheckBox), Color.Default);
        /// <summary>
        /// A colour change redraws the mark at once, using whichever colour matches the current
        /// Checked state.
        /// </summary>
        public static readonly BindableProperty ColorCheckedProperty = BindableProperty.Create(nameof(ColorChecked), typeof(Color), typeof(CheckBox), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((CheckBox)b).UpdateMark());
        public static readonly BindableProperty ColorUncheckedProperty = BindableProperty.Create(nameof(ColorUnchecked), typeof(Color), typeof(CheckBox), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((CheckBox)b).UpdateMark());

        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }
        public string DefaultText { get => (string)GetValue(DefaultTextProperty); set => SetValue(DefaultTextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color ColorChecked { get => (Color)GetValue(ColorCheckedProperty); set => SetValue(ColorCheckedProperty, value); }
        public Color ColorUnchecked { get => (Color)GetValue(ColorUncheckedProperty); set => SetValue(ColorUncheckedProperty, value); }

        /// <summary>
        /// Raised with the new value whenever Checked changes (by a tap or a binding).
        /// </summary>
        public event EventHandler<bool> CheckedChanged;

        /// <summary>
        /// Kept as a field so UpdateMark can restyle it. The text label is built in the constructor
        /// and is driven only by bindings.
        /// </summary>
        private readonly Label mark = new Label { VerticalTextAlignment = TextAlignment.Center };

        public CheckBox()
        {
            Orientation = StackOrientation.Horizontal;
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(DefaultText), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            // Added first, so the mark sits to the left of the text.
            Children.Add(mark);
            Children.Add(label);
            // The default false never triggers the property callback, so without this call the
            // mark would have no glyph until Checked first changed.
            UpdateMark();
            // Sets the property rather than the mark, so the callback and the event run just as
            // they do for a bound change.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Checked = !Checked) });
        }

        private void UpdateMark()
        {
            // One glyph is used when checked and another when unchecked.
            mark.Text = Checked ? "\u2611" : "\u2610";
            mark.TextColor = Checked ? ColorChecked : ColorUnchecked;
        }
    }
}
