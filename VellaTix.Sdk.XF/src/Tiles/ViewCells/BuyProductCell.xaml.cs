/*
 * A content view whose layout comes from its compiled XAML markup.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyProductCell : ContentView {
        public BuyProductCell() {
            // Builds the XAML-declared children; without it the view stays empty.
            this.InitializeComponent();
        }
    }
}
