/*
 * Builds the Android search page's view cell for one history entry. The cell is a two-column grid:
 * a restore icon sits on the left, and a label on the right shows the entry's ProcessedQuery.
 * FindResource looks up each style value as a static resource. It searches a chain made of the
 * element, its grid, the cell and then parentValues.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class SearchAndroidPage : BaseSearchPage, IRemoveCastFromNavigation
    {
        private sealed partial class HistoryItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                // Each call gives the new cell its own name scope, so names in one cell never
                // clash with another's.
                NameScope.SetNameScope(cell, new NameScope());

                var firstRow = new Grid()
                {
                    Margin = new Thickness(0, 0),
                    ColumnSpacing = 0,
                };
                // The icon column is fixed at 72 units wide, and the Star column takes whatever
                // width is left.
                var row1 = new ColumnDefinition(){Width = new GridLength(72)};
                var row2 = new ColumnDefinition(){Width = GridLength.Star};
                firstRow.ColumnDefinitions.Add(row1);
                firstRow.ColumnDefinitions.Add(row2);

                var image = new IconFont();
                // The target chain runs from the element to its grid to the cell, so lookup checks
                // their resources in that order before parentValues.
                image.FontFamily = (string)FindResource("IconFont", Label.FontFamilyProperty, image, firstRow, cell);
                image.FontSize = 24;
                image.HorizontalOptions = LayoutOptions.Center;
                image.HorizontalTextAlignment = TextAlignment.Center;
                // Only TextAndroid is set here, so the glyph comes from that Android-specific
                // property.
                image.TextAndroid = (string)FindResource("FontIconRestore", IconFont.TextAndroidProperty, image, firstRow, cell);
                // SetOnAppTheme stores both colours, and the one shown switches when the app theme
                // changes between light and dark.
                image.SetOnAppTheme(Label.TextColorProperty,
                    FindResource("ColorTextLight", Label.TextColorProperty, image, firstRow, cell),
                    FindResource("ColorTextLightDarkMode", Label.TextColorProperty, image, firstRow, cell));
                image.VerticalOptions = LayoutOptions.Center;
                image.VerticalTextAlignment = TextAlignment.Center;
                firstRow.Children.Add(image);

                var label = new Label();
                // Column 1 puts the label beside the icon, which stays in the default column 0.
                Grid.SetColumn(label, 1);
                label.Margin = new Thickness(0, 0, 16, 0);
                label.FontFamily = (string)FindResource("FontRegular", Label.FontFamilyProperty, label, firstRow, cell);
                // The cast needs the resource to be a double, or it throws InvalidCastException.
                label.FontSize = (double)FindResource("MediumFontSize", Label.FontSizeProperty, label, firstRow, cell);
                label.LineBreakMode = LineBreakMode.TailTruncation;
                // This binding takes its text from ProcessedQuery on the cell's
                // UserHistoryResponse binding context.
                label.SetBinding(Label.TextProperty, new TypedBinding<UserHistoryResponse, string>(her, hes, new[] { new Tuple<Func<UserHistoryResponse, object>, string>(het, "ProcessedQuery") }));
                label.SetOnAppTheme(Label.TextColorProperty,
                    FindResource("ColorText", Label.TextColorProperty, label, firstRow, cell),
                    FindResource("ColorTextDarkMode", Label.TextColorProperty, label, firstRow, cell));
                label.VerticalOptions = LayoutOptions.Center;
                firstRow.Children.Add(label);

                cell.View = firstRow;
                return cell;
            }

            private object FindResource(string key, object targetProperty, params object[] targets)
            {
                // With three targets and two parentValues, this array holds five objects, targets
                // first.
                var objectAndParents = new object[targets.Length + parentValues.Length];
                Array.Copy(targets, objectAndParents, targets.Length);
                Array.Copy(parentValues, 0, objectAndParents, targets.Length, parentValues.Length);
                var serviceProvider = new XamlServiceProvider();
                serviceProvider.Add(typeof(IProvideValueTarget), new SimpleValueTargetProvider(objectAndParents, targetProperty, new NameScope()));
                // If no dictionary in the chain holds the key, ProvideValue throws instead of
                // returning null.
                return new StaticResourceExtension { Key = key }.ProvideValue(serviceProvider);
            }
        }
    }
}
