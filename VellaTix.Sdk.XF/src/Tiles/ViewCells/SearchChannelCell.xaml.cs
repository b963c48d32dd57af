/*
 * Defines a grid cell whose layout comes from compiled XAML markup.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchChannelCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Loads the XAML-declared layout into this cell; without this call the cell has no
            // children.
            this.InitializeComponent();
        }
    }
}
