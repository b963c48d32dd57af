/*
 * Defines a FastCell subclass with compiled XAML, whose layout is loaded in the InitializeCell
 * override while the constructor stays empty.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductAssetPosterCollectionCell : FastCell
    {
        public ProductAssetPosterCollectionCell()
        {
        }

        protected override void InitializeCell()
        {
            // Builds the cell's controls from its compiled XAML markup.
            this.InitializeComponent();
        }
    }
}
