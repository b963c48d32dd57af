/*
 * Catalog screen page that binds to a CatalogController from the dependency lookup, supplies a
 * font icon when the XAML sets none, and scrolls back to the top on request.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CatalogPage : BaseTemplatedPage, IScrollContentToTop
    {
        public CatalogPage() : base("Catalog")
        {
            // Set before InitializeComponent so XAML bindings resolve against the controller as
            // they are created.
            BindingContext = GetDependency<CatalogController>();

            InitializeComponent();

            if (IconImageSource == null)
            {
                var icon = GetFontImageSource("FontIconMovies");
                IconImageSource = icon;
            }

            AnalyticsPageName = "Catalog screen";
        }

        public void ScrollContentToTop()
        {
            // Keeps the current horizontal offset and animates only vertically to zero, returning
            // without waiting for the scroll to finish.
            ScrollView.ScrollToAsync(ScrollView.ScrollX, 0, true);
        }
    }
}
