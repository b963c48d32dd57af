/*
 * Builds a price item view whose Shader element takes the app's shared card background color at
 * half its alpha.
 */
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceItemCell : ContentView
    {
        public PriceItemCell()
        {
            // Must run first, since it creates the Shader element set below.
            InitializeComponent();

            var colorCardsBg = (Color)Application.Current.Resources["ColorCardsBg"];
            // MultiplyAlpha scales only alpha, so an opaque card color (alpha 1.0) becomes 0.5
            // while its RGB stays the same.
            Shader.BackgroundColor = colorCardsBg.MultiplyAlpha(0.5);
        }
    }
}
