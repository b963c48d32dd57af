/*
 * Loads the cell's XAML layout and hands its grid view to the base cell as the nested grid view.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchGroupContainerVodsCell : FastCell {
        protected override void InitializeCell() {
            InitializeComponent();
            // Runs after InitializeComponent, which builds the XAML-declared view.
            NestedGridView = NativeGridView;
        }
    }
}
