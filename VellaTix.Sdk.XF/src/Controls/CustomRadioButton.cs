/*
 * A horizontal StackLayout with a mark label and a text label, used by BindableRadioGroup as one
 * option. Checked and the two colours share one callback, which redraws the mark and raises
 * CheckedChanged only when Checked really flips. A tap always leaves the button checked. A tap on
 * a button that is already checked still reports true, because setting the same value would not
 * trigger the callback.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// One option of a radio group: its position (Id, -1 for none), a check mark glyph and its
    /// text; tapping it checks it, and tapping it checked reports it again (a picker closes on it).
    /// </summary>
    public class CustomRadioButton : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomRadioButton));
        /// <summary>
        /// The callback, OnLookChanged, is shared with both colour properties and tells them apart
        /// by value type. The binding is two-way, so a tap writes back to the bound source.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CustomRadioButton), false, BindingMode.TwoWay, propertyChanged: OnLookChanged);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CustomRadioButton), Color.Default);
        public static readonly BindableProperty ColorCheckedProperty = BindableProperty.Create(nameof(ColorChecked), typeof(Color), typeof(CustomRadioButton), Color.Default, BindingMode.OneWay, propertyChanged: OnLookChanged);
        public static readonly BindableProperty ColorUncheckedProperty = BindableProperty.Create(nameof(ColorUnchecked), typeof(Color), typeof(CustomRadioButton), Color.Default, BindingMode.OneWay, propertyChanged: OnLookChanged);
        /// <summary>
        /// Defaults to 14 and is bound into the text label only, not the mark.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(CustomRadioButton), 14d);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color ColorChecked { get => (Color)GetValue(ColorCheckedProperty); set => SetValue(ColorCheckedProperty, value); }
        public Color ColorUnchecked { get => (Color)GetValue(ColorUncheckedProperty); set => SetValue(ColorUncheckedProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        /// <summary>
        /// Space between the mark and the text (the layout's Spacing).
        /// </summary>
        public double SpaceBetweenLabelAndIcon { get => Spacing; set => Spacing = value; }

        /// <summary>
        /// Kept as a field so UpdateMark can change its glyph and colour.
        /// </summary>
        private readonly Label mark = new Label { VerticalTextAlignment = TextAlignment.Center };

        public CustomRadioButton()
        {
            Orientation = StackOrientation.Horizontal;
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            label.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
            Children.Add(mark);
            Children.Add(label);
            // The default false never runs the callback, so this draws the first mark.
            UpdateMark();

            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
            {
                // Setting Checked to true again changes nothing, so OnLookChanged would stay
                // silent. This raises the event by hand so a repeat tap is still reported. If the
                // button was unchecked, only the assignment below fires the event.
                if (Checked) CheckedChanged?.Invoke(this, true);
                Checked = true;
            }) });
        }

        /// <summary>
        /// Declared with new, this hides the inherited Element.Id Guid with a plain int position.
        /// The default of -1 matches no index used by BindableRadioGroup.
        /// </summary>
        public new int Id { get; set; } = -1;

        public event EventHandler<bool> CheckedChanged;

        private static void OnLookChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var radioButton = (CustomRadioButton)bindable;
            radioButton.UpdateMark();
            // For colour changes the values are Color, not bool, so only the mark is redrawn. For
            // Checked, the event fires only when the old and new values differ.
            if (newValue is bool isChecked && oldValue is bool wasChecked && isChecked != wasChecked)
            {
                radioButton.CheckedChanged?.Invoke(radioButton, isChecked);
            }
        }

        private void UpdateMark()
        {
            // One glyph is used when checked and another when unchecked.
            mark.Text = Checked ? "\u25C9" : "\u25CB";
            mark.TextColor = Checked ? ColorChecked : ColorUnchecked;
        }
    }
}
