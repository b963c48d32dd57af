/*
 * Places one view per item of ItemsSource into grid cells, filling each row from left to right
 * before starting the next. Any change of the source, template, item size or layout type rebuilds
 * every child. A size change rebuilds only when it changes how many columns fit. The column count
 * is kept in a field so the size handler can compare it against the layout last built.
 */
using System;
using System.Collections;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A grid of the items of ItemsSource made from ItemTemplate, each ItemWidth by ItemHeight, as
    /// many per row as fit the width.
    /// </summary>
    public class StaggeredGridLayout : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(StaggeredGridLayout), null, propertyChanged: OnLayoutChanged);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(StaggeredGridLayout), null, propertyChanged: OnLayoutChanged);
        public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(StaggeredGridLayout), 0d, propertyChanged: OnLayoutChanged);
        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(StaggeredGridLayout), 0d, propertyChanged: OnLayoutChanged);
        public static readonly BindableProperty LayoutTypeProperty = BindableProperty.Create(nameof(LayoutType), typeof(StaggeredGridLayoutType), typeof(StaggeredGridLayout), StaggeredGridLayoutType.Default, propertyChanged: OnLayoutChanged);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public double ItemWidth { get => (double)GetValue(ItemWidthProperty); set => SetValue(ItemWidthProperty, value); }
        public double ItemHeight { get => (double)GetValue(ItemHeightProperty); set => SetValue(ItemHeightProperty, value); }
        public StaggeredGridLayoutType LayoutType { get => (StaggeredGridLayoutType)GetValue(LayoutTypeProperty); set => SetValue(LayoutTypeProperty, value); }

        private int columns;

        public StaggeredGridLayout()
        {
            SizeChanged += (sender, e) =>
            {
                // Skips rebuilding on resizes that keep the same column count, such as changes of
                // height only.
                if (ColumnsForWidth() != columns)
                {
                    Rebuild();
                }
            };
        }

        private static void OnLayoutChanged(BindableObject bindable, object oldValue, object newValue) => ((StaggeredGridLayout)bindable).Rebuild();

        private int ColumnsForWidth() =>
            Width > 0 && ItemWidth > 0 ? Math.Max(1, (int)((Width + ColumnSpacing) / (ItemWidth + ColumnSpacing))) : 1;

        private void Rebuild()
        {
            Children.Clear();
            ColumnDefinitions.Clear();
            RowDefinitions.Clear();
            columns = ColumnsForWidth();
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }

            var index = 0;
            foreach (var item in ItemsSource)
            {
                // A DataTemplateSelector picks a template for each item, while a plain template is
                // used for all of them.
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                if (template.CreateContent() is View view)
                {
                    view.BindingContext = item;
                    if (ItemWidth > 0)
                    {
                        view.WidthRequest = ItemWidth;
                    }
                    if (ItemHeight > 0)
                    {
                        view.HeightRequest = ItemHeight;
                    }
                    // For example, index 4 with 3 columns lands in column 1 of row 1. The index
                    // also advances for content that is not a View, which leaves that cell empty.
                    Children.Add(view, index % columns, index / columns);
                }
                index++;
            }
        }
    }
}
