/*
 * Code-behind for a Xamarin.Forms Grid whose content is declared in XAML.
 */
namespace VellaTix.Sdk.XF.Controls {
    public partial class RecordingTrashControl : global::Xamarin.Forms.Grid {
        public RecordingTrashControl() {
            // Builds the XAML-declared children; must run before they are used.
            InitializeComponent();
        }
    }
}
