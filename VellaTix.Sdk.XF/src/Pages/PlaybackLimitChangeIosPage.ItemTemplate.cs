/*
 * Builds the visual for one row of a list in code: a two-column grid whose background and colours
 * follow the light or dark app theme, with a label bound to the item's Text and a check icon shown
 * when IsSelected is true. Tapping the row runs IosItemTapCommand from the nearest ancestor
 * binding context of type PlaybackLimitChangeController and passes the row's item as the
 * parameter. Colours, fonts and sizes come from the application-wide resource dictionary.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PlaybackLimitChangeIosPage : BaseContentPage
    {
        private sealed partial class IosItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0d
                };
                // SetOnAppTheme picks the first value in light mode and the second in dark mode,
                // and switches when the theme changes.
                grid.SetOnAppTheme<object>(VisualElement.BackgroundColorProperty,
                    FindResource("ColorCardsBg"),
                    FindResource("ColorCardsBgDarkMode"));

                var tapGesture = new TapGestureRecognizer();
                // The row's own binding context is the item, so the command is found by walking up
                // to the controller's binding context.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("IosItemTapCommand",
                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext,
                            typeof(PlaybackLimitChangeController))));
                // The "." path binds the whole item, so the command receives the tapped item
                // itself.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                grid.GestureRecognizers.Add(tapGesture);

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // The icon column is fixed at 48 and the star column gives the label all remaining
                // width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48d) });

                var textLabel = new Label
                {
                    Margin = new Thickness(16d, 10d, 8d, 10d),
                    FontFamily = (string)FindResource("FontRegular"),
                    FontSize = (double)FindResource("MediumFontSize"),
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.NoWrap,
                    VerticalOptions = LayoutOptions.Center
                };
                textLabel.SetBinding(Label.TextProperty, "Text");
                textLabel.SetOnAppTheme<object>(Label.TextColorProperty,
                    FindResource("ColorText"),
                    FindResource("ColorTextDarkMode"));
                grid.Children.Add(textLabel);

                var selectedIcon = new IconFont
                {
                    Margin = new Thickness(8d, 8d, 16d, 8d),
                    FontFamily = (string)FindResource("IconFont"),
                    FontSize = 24d,
                    HorizontalOptions = LayoutOptions.End,
                    TextIos = (string)FindResource("FontIconDone"),
                    VerticalOptions = LayoutOptions.Center
                };
                // Column 1 is the fixed-width icon column, and the label stays in column 0 by
                // default.
                Grid.SetColumn(selectedIcon, 1);
                selectedIcon.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                selectedIcon.SetOnAppTheme<object>(Label.TextColorProperty,
                    FindResource("ColorSecondary"),
                    FindResource("ColorSecondaryDarkMode"));
                grid.Children.Add(selectedIcon);

                // The grid is wrapped in a ViewCell because cell-based lists expect each template
                // to produce a Cell.
                return new ViewCell
                {
                    View = grid
                };
            }

            /// <summary>
            /// The explicit casts at the call sites fail if a stored value has another type.
            /// </summary>
            private static object FindResource(string key)
            {
                return Application.Current.Resources[key];
            }
        }
    }
}
