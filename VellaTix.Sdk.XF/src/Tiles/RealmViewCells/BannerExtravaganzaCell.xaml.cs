/*
 * Code-behind for a view whose layout lives in paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerExtravaganzaCell : ContentView
    {
        public BannerExtravaganzaCell()
        {
            // Generated from the XAML markup; without this call the view's declared content is
            // never built.
            InitializeComponent();
        }
    }
}
