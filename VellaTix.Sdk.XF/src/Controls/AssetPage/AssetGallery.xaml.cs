/*
 * Grid control whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetGallery : Grid
    {
        public AssetGallery()
        {
            // Builds the XAML-declared children, which don't exist before this call.
            InitializeComponent();
        }
    }
}
