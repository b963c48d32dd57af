/*
 * Builds one tappable text view per item of ItemsSource and marks and colours as selected only the
 * view whose id equals SelectedIndex. Replacing ItemsSource rebuilds all views, while changing
 * SelectedIndex, TextColor or SelectedTextColor only recolours them. A tap writes the tapped index
 * into SelectedIndex, which is two-way so a bound view model sees it, and then raises
 * CheckedChanged.
 */
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A row of texts (ItemsSource) of which one is selected (SelectedIndex, in SelectedTextColor);
    /// tapping one raises CheckedChanged with its item and index.
    /// </summary>
    public class LabelSelector : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(LabelSelector), null, propertyChanged: (b, o, n) => ((LabelSelector)b).CreateItems());
        /// <summary>
        /// The default of -1 matches no item id, so nothing is shown selected until an index is set
        /// or a tap occurs. Any index outside 0..count-1 behaves the same way.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(LabelSelector), -1, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((LabelSelector)b).UpdateSelection());
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LabelSelector), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((LabelSelector)b).UpdateSelection());
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(LabelSelector), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((LabelSelector)b).UpdateSelection());
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(LabelSelector));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabelSelector), 14d);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color SelectedTextColor { get => (Color)GetValue(SelectedTextColorProperty); set => SetValue(SelectedTextColorProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        public event EventHandler<int> CheckedChanged;

        private void CreateItems()
        {
            // Views from an earlier ItemsSource are discarded first, so a null or empty source
            // leaves the row empty.
            Children.Clear();
            if (ItemsSource == null)
            {
                return;
            }

            var index = 0;
            foreach (var item in ItemsSource)
            {
                // Ids follow enumeration order starting at 0, and SelectedIndex is compared
                // against them. A null item gives a view with null text.
                var itemView = new CheckableIconFont { Id = index++, Text = item?.ToString(), VerticalTextAlignment = TextAlignment.Center };
                itemView.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
                itemView.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
                // The lambda captures this iteration's itemView, so each command reports its own
                // id. Assigning SelectedIndex recolours only when the value changes, but
                // CheckedChanged is raised on every tap, including a tap on the item already
                // selected.
                itemView.TapCommand = new Command(() =>
                {
                    SelectedIndex = itemView.Id;
                    CheckedChanged?.Invoke(itemView, itemView.Id);
                });
                Children.Add(itemView);
            }
            // Applies the current SelectedIndex to the new views, because its change callback does
            // not fire when the value stays the same.
            UpdateSelection();
        }

        private void UpdateSelection()
        {
            foreach (var itemView in Children.OfType<CheckableIconFont>())
            {
                itemView.IsChecked = itemView.Id == SelectedIndex;
                itemView.TextColor = itemView.IsChecked ? SelectedTextColor : TextColor;
            }
        }
    }
}
