/*
 * Code-behind for a ContentView defined in compiled XAML; its constructor only instantiates the
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerPhotoCell : ContentView {
        public BannerPhotoCell() {
            InitializeComponent();
        }
    }
}
