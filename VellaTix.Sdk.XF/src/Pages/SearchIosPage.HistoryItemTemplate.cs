/*
 * Builds, in code, the row shown for each search-history entry: a ViewCell whose grid holds one
 * label bound to the entry's ProcessedQuery. Fonts, sizes and colors come from application-wide
 * resources, and colors swap between light and dark values with the app theme.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlFilePath("Pages/SearchIosPage.xaml")]
    public partial class SearchIosPage : BaseSearchPage, IRemoveCastFromNavigation
    {
        private sealed class HistoryItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetOnAppTheme(VisualElement.BackgroundColorProperty, GetResource("ColorBg"), GetResource("ColorBgDarkMode"));

                var label = new Label
                {
                    Margin = new Thickness(16d, 0d),
                    FontFamily = (string)GetResource("FontRegular"),
                    FontSize = (double)GetResource("MediumFontSize"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center
                };
                // The path resolves against each row's BindingContext.
                label.SetBinding(Label.TextProperty, nameof(UserHistoryResponse.ProcessedQuery));
                label.SetOnAppTheme(Label.TextColorProperty, GetResource("ColorText"), GetResource("ColorTextDarkMode"));

                grid.Children.Add(label);

                // The grid is wrapped in a ViewCell so the result can serve as a list row.
                return new ViewCell { View = grid };
            }

            private static object GetResource(string key)
            {
                // Application.Current is read on every call, so the application and its resources
                // must exist before the template loads.
                return Application.Current.Resources[key];
            }
        }
    }
}
