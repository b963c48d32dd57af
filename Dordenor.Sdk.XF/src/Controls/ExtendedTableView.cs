using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Subjects;
using Xamarin.Forms;

namespace Dordenor.Sdk.XF.Controls
{
    /// <summary>
    /// A table view whose sections can be hidden by title, with its own section-header text colour,
    /// font and divider colour (drawn on Android by TableViewRendererDroid). A value pushed into
    /// OnScrollToTop scrolls the table back to its first row.
    /// </summary>
    public class ExtendedTableView : TableView
    {
        public static readonly BindableProperty HiddenSectionsListProperty = BindableProperty.Create(nameof(HiddenSectionsList), typeof(List<string>), typeof(ExtendedTableView));
        public static readonly BindableProperty HeaderTextColorProperty = BindableProperty.Create(nameof(HeaderTextColor), typeof(Color), typeof(ExtendedTableView), Color.Default);
        public static readonly BindableProperty HeaderDividerColorProperty = BindableProperty.Create(nameof(HeaderDividerColor), typeof(Color), typeof(ExtendedTableView), Color.Default);
        public static readonly BindableProperty HeaderFontFamilyProperty = BindableProperty.Create(nameof(HeaderFontFamily), typeof(string), typeof(ExtendedTableView));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ExtendedTableView), 14d);

        public List<string> HiddenSectionsList { get => (List<string>)GetValue(HiddenSectionsListProperty); set => SetValue(HiddenSectionsListProperty, value); }
        public Color HeaderTextColor { get => (Color)GetValue(HeaderTextColorProperty); set => SetValue(HeaderTextColorProperty, value); }
        public Color HeaderDividerColor { get => (Color)GetValue(HeaderDividerColorProperty); set => SetValue(HeaderDividerColorProperty, value); }
        public string HeaderFontFamily { get => (string)GetValue(HeaderFontFamilyProperty); set => SetValue(HeaderFontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        public ISubject<Unit> OnScrollToTop { get; } = new Subject<Unit>();
    }
}
