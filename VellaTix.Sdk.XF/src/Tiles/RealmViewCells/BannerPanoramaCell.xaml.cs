/*
 * Code-behind for a ContentView built from build-time-compiled XAML; construction does nothing
 * beyond loading that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerPanoramaCell : ContentView {
        public BannerPanoramaCell() {
            InitializeComponent();
        }
    }
}
