/*
 * Loads the cell's XAML layout, then tints its Shader element with the shared card background
 * colour at half opacity.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    /// <summary>
    /// iOS ячейка списка продуктов.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyProductIosCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Must run first, because it creates Shader from the XAML.
            InitializeComponent();
            Color bgbodyColor = (Color)Application.Current.Resources["ColorCardsBg"];
            // MultiplyAlpha scales the alpha, so an opaque 1.0 becomes 0.5.
            this.Shader.BackgroundColor = bgbodyColor.MultiplyAlpha(0.5);
        }
    }
}
