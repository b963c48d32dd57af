/*
 * Code-behind for a compiled-XAML frame control; this class adds nothing beyond loading its
 * markup.
 */
namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    using VellaTix.Sdk.XF.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetToggleStarredControl : ExtendedFrame
    {
        public AssetToggleStarredControl()
        {
            // Without this call, the children declared in XAML are never built.
            InitializeComponent();
        }
    }
}
