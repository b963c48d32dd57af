/*
 * Lays out its children in a horizontal row with no spacing and treats each SegmentedControlOption
 * among them as a segment. Adding an option subscribes to its Clicked event and recolours all
 * segments. A click stores that child's index in SelectedSegment and then calls ValueChanged.
 * UpdateColors applies the colours and runs on every change of the selection or of any of the
 * three colours.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The iOS segmented control: a row of options (Children), one selected (SelectedSegment);
    /// choosing one runs its command and calls ValueChanged.
    /// </summary>
    public class SegmentedControl : StackLayout
    {
        /// <summary>
        /// Defaults to 0, so the first child is painted as selected as soon as it is added. It is
        /// two-way, so a bound source learns of clicks.
        /// </summary>
        public static readonly BindableProperty SelectedSegmentProperty = BindableProperty.Create(nameof(SelectedSegment), typeof(int), typeof(SegmentedControl), 0, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SegmentedControl)b).UpdateColors());
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SegmentedControl), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((SegmentedControl)b).UpdateColors());
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(SegmentedControl), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((SegmentedControl)b).UpdateColors());
        public static readonly BindableProperty UnselectedTextColorProperty = BindableProperty.Create(nameof(UnselectedTextColor), typeof(Color), typeof(SegmentedControl), Color.Default, BindingMode.OneWay, propertyChanged: (b, o, n) => ((SegmentedControl)b).UpdateColors());

        public int SelectedSegment { get => (int)GetValue(SelectedSegmentProperty); set => SetValue(SelectedSegmentProperty, value); }
        public Color TintColor { get => (Color)GetValue(TintColorProperty); set => SetValue(TintColorProperty, value); }
        public Color SelectedTextColor { get => (Color)GetValue(SelectedTextColorProperty); set => SetValue(SelectedTextColorProperty, value); }
        public Color UnselectedTextColor { get => (Color)GetValue(UnselectedTextColorProperty); set => SetValue(UnselectedTextColorProperty, value); }

        public SegmentedControl()
        {
            Orientation = StackOrientation.Horizontal;
            Spacing = 0;
        }

        /// <summary>
        /// Called after the selected segment changes (or, by its owner, when the options change).
        /// </summary>
        public EventHandler ValueChanged { get; set; }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            if (child is SegmentedControlOption option)
            {
                option.Clicked += OnOptionClicked;
                // A newly added option gets its colours only here, so every segment is recoloured.
                UpdateColors();
            }
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            base.OnChildRemoved(child, oldLogicalIndex);
            if (child is SegmentedControlOption option)
            {
                // Unhooking stops a removed option's clicks from changing this control's
                // selection.
                option.Clicked -= OnOptionClicked;
            }
        }

        private void OnOptionClicked(object sender, EventArgs e)
        {
            // The index counts every child, not only options, so a non-option child shifts the
            // numbers. UpdateColors uses the same positions, so the two stay consistent.
            SelectedSegment = Children.IndexOf((View)sender);
            // Called on every click, even when the clicked segment was already selected and
            // SelectedSegment therefore did not change.
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateColors()
        {
            for (var i = 0; i < Children.Count; i++)
            {
                if (Children[i] is SegmentedControlOption option)
                {
                    // For example, with SelectedSegment 1, only Children[1] gets TintColor and
                    // SelectedTextColor, and every other option gets a transparent background and
                    // UnselectedTextColor.
                    option.BackgroundColor = i == SelectedSegment ? TintColor : Color.Transparent;
                    option.TextColor = i == SelectedSegment ? SelectedTextColor : UnselectedTextColor;
                }
            }
        }
    }
}
