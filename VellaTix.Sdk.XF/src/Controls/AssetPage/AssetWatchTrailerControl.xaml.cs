/*
 * Declares an ExtendedButton subclass whose compiled XAML content is loaded in its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetWatchTrailerControl : ExtendedButton
    {
        public AssetWatchTrailerControl()
        {
            // Builds the elements declared in the paired XAML file, so code touching them must run
            // afterward.
            InitializeComponent();
        }
    }
}
