/*
 * A vertical StackLayout that turns ItemsSource into one CustomRadioButton per item and keeps
 * exactly one of them in step with SelectedIndex. Assigning ItemsSource rebuilds every button and
 * then applies the current index. Changing SelectedIndex re-marks the buttons. When a button
 * becomes checked, the group writes its Id back to SelectedIndex, which unchecks the others, and
 * then raises CheckedChanged. Look properties on the group are bound into every button, so
 * changing them restyles buttons that already exist.
 */
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A group of radio buttons, one per item of ItemsSource (its text): checking one unchecks the
    /// others, sets SelectedIndex and raises CheckedChanged with the button and its index.
    /// </summary>
    public class BindableRadioGroup : StackLayout
    {
        /// <summary>
        /// Buttons are rebuilt only when a new ItemsSource value is assigned. Adding to or removing
        /// from the same collection does not run CreateButtons.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BindableRadioGroup), null, propertyChanged: (b, o, n) => ((BindableRadioGroup)b).CreateButtons());
        /// <summary>
        /// The default of -1 matches no button, because Ids start at 0, so nothing is checked at
        /// first. The binding is two-way, so a user's choice flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(BindableRadioGroup), -1, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((BindableRadioGroup)b).CheckSelected());
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BindableRadioGroup), Color.Default);
        public static readonly BindableProperty ColorCheckedProperty = BindableProperty.Create(nameof(ColorChecked), typeof(Color), typeof(BindableRadioGroup), Color.Default);
        public static readonly BindableProperty ColorUncheckedProperty = BindableProperty.Create(nameof(ColorUnchecked), typeof(Color), typeof(BindableRadioGroup), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BindableRadioGroup), 14d);
        public static readonly BindableProperty SpaceBetweenLabelAndIconProperty = BindableProperty.Create(nameof(SpaceBetweenLabelAndIcon), typeof(double), typeof(BindableRadioGroup), 0d);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color ColorChecked { get => (Color)GetValue(ColorCheckedProperty); set => SetValue(ColorCheckedProperty, value); }
        public Color ColorUnchecked { get => (Color)GetValue(ColorUncheckedProperty); set => SetValue(ColorUncheckedProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public double SpaceBetweenLabelAndIcon { get => (double)GetValue(SpaceBetweenLabelAndIconProperty); set => SetValue(SpaceBetweenLabelAndIconProperty, value); }

        public event EventHandler<int> CheckedChanged;

        private void CreateButtons()
        {
            // Clearing first means a rebuild never keeps buttons from the previous source. A null
            // source leaves the group empty.
            Children.Clear();
            if (ItemsSource == null)
            {
                return;
            }

            var index = 0;
            foreach (var item in ItemsSource)
            {
                // Each Id is the item's position, so the first item gets 0, the second gets 1, and
                // so on. A null item gets null text.
                var radioButton = new CustomRadioButton { Id = index++, Text = item?.ToString() };
                radioButton.SetBinding(CustomRadioButton.TextColorProperty, new Binding(nameof(TextColor), source: this));
                radioButton.SetBinding(CustomRadioButton.ColorCheckedProperty, new Binding(nameof(ColorChecked), source: this));
                radioButton.SetBinding(CustomRadioButton.ColorUncheckedProperty, new Binding(nameof(ColorUnchecked), source: this));
                radioButton.SetBinding(CustomRadioButton.FontSizeProperty, new Binding(nameof(FontSize), source: this));
                // SpacingProperty is the StackLayout spacing shared by the button, so this sets
                // the gap between the button's mark and its text.
                radioButton.SetBinding(SpacingProperty, new Binding(nameof(SpaceBetweenLabelAndIcon), source: this));
                radioButton.CheckedChanged += OnRadioButtonCheckedChanged;
                Children.Add(radioButton);
            }
            // Applies the current index to the new buttons. For example, SelectedIndex 2 with
            // three items checks the third button. An index of 3 or more checks none.
            CheckSelected();
        }

        private void CheckSelected()
        {
            foreach (var radioButton in Children.OfType<CustomRadioButton>())
            {
                // Every button whose Checked value changes raises its own CheckedChanged.
                // Unchecked buttons are then ignored by the handler below, and the newly checked
                // one re-enters it. As a result, setting SelectedIndex from code also raises the
                // group's CheckedChanged.
                radioButton.Checked = radioButton.Id == SelectedIndex;
            }
        }

        private void OnRadioButtonCheckedChanged(object sender, bool isChecked)
        {
            // Unchecked notifications come from CheckSelected clearing the other buttons, so only
            // the newly checked button is acted on.
            if (!isChecked)
            {
                return;
            }
            var radioButton = (CustomRadioButton)sender;
            // If the index changed, its property callback runs CheckSelected and unchecks the
            // previous button. Tapping a button that is already checked keeps the same index, so
            // nothing is re-marked, but the event below still fires.
            SelectedIndex = radioButton.Id;
            CheckedChanged?.Invoke(radioButton, radioButton.Id);
        }
    }
}
