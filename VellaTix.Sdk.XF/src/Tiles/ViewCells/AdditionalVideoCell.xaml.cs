/*
 * Xamarin.Forms data template whose constructor only loads its XAML markup.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    
    public partial class AdditionalVideoCell : global::Xamarin.Forms.DataTemplate {
        
        public AdditionalVideoCell() {
            InitializeComponent();
        }
    }
}
