/*
 * Code-behind for a ContentView whose layout comes from its XAML, compiled at build time; the
 * constructor only loads it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerListLargeCell : ContentView {
        public BannerListLargeCell() {
            InitializeComponent();
        }
    }
}
