/*
 * An attached property ties a layout to a grid view. When it is set, the layout's BindableLayout
 * source becomes a new collection of Position objects, one per item in the grid view's
 * ItemsSource. The collection is filled again whenever ItemsSource is replaced. Each index from
 * OnCellAppearing marks the position at that index as selected and clears all the others. Only
 * IsSelected raises change notifications, so the layout's item template can bind to it.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    /// <summary>
    /// Attached to a bindable layout: shows one position item per item of the given grid view,
    /// the one of the cell that last came into view selected.
    /// </summary>
    public static class DordenorGridViewPositionIndicator
    {
        public static readonly BindableProperty DordenorGridViewProperty = BindableProperty.CreateAttached(
            "DordenorGridView", typeof(DordenorGridView), typeof(DordenorGridViewPositionIndicator), null,
            propertyChanged: OnDordenorGridViewChanged);

        public static DordenorGridView GetDordenorGridView(BindableObject view) => (DordenorGridView)view.GetValue(DordenorGridViewProperty);

        public static void SetDordenorGridView(BindableObject view, DordenorGridView value) => view.SetValue(DordenorGridViewProperty, value);

        private static void OnDordenorGridViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The property is ignored unless its target is a Layout<View> and its new value is a
            // grid view. Setting it to null therefore changes nothing.
            if (!(bindable is Layout<View> layout) || !(newValue is DordenorGridView gridView))
            {
                return;
            }

            // Each assignment of the property creates a new collection and hands it to
            // BindableLayout. The layout then draws one child per Position using its own item
            // template.
            var positions = new ObservableCollection<Position>();
            BindableLayout.SetItemsSource(layout, positions);

            void Fill()
            {
                positions.Clear();
                // Only the number of items matters, so the whole source is enumerated once. A null
                // source gives no positions.
                foreach (var _ in gridView.ItemsSource ?? Enumerable.Empty<object>())
                {
                    // The first position starts selected. For example, three items give [true,
                    // false, false].
                    positions.Add(new Position { IsSelected = positions.Count == 0 });
                }
            }

            Fill();
            // Only a replacement of ItemsSource triggers a refill. Changes inside the same
            // collection are not observed here.
            gridView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == DordenorGridView.ItemsSourceProperty.PropertyName)
                {
                    Fill();
                }
            };
            // An index outside the range deselects every position. For example, with three
            // positions, index 2 gives [false, false, true] and index 5 gives all false.
            gridView.OnCellAppearing.Subscribe(index =>
            {
                for (var i = 0; i < positions.Count; i++)
                {
                    positions[i].IsSelected = i == index;
                }
            });
        }

        /// <summary>
        /// One dot in the indicator. It carries only its selected state.
        /// </summary>
        public class Position : INotifyPropertyChanged
        {
            private bool isSelected;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool IsSelected
            {
                get => isSelected;
                set
                {
                    // Returning early on an unchanged value means the loop that updates selection
                    // notifies only the positions that actually flip.
                    if (isSelected == value)
                    {
                        return;
                    }
                    isSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }
        }
    }
}
