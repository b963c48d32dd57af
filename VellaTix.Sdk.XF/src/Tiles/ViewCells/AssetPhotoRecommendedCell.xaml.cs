/*
 * A StackLayout whose child views are defined in compiled XAML and built when it is constructed.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPhotoRecommended : StackLayout
    {
        public AssetPhotoRecommended ()
        {
            // Builds the XAML-defined children, so this call must come before any code that uses
            // them.
            InitializeComponent ();
        }
    }
}
