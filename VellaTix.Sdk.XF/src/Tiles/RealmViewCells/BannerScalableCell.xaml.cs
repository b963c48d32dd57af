/*
 * Code-behind for a Xamarin.Forms view whose constructor loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class BannerScalableCell : ContentView
    {
        public BannerScalableCell()
        {
            InitializeComponent();
        }
    }
}
