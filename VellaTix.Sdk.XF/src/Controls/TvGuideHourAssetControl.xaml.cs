/*
 * A Frame whose content comes from its XAML markup, compiled at build time and loaded on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TvGuideHourAssetControl : Frame
    {
        public TvGuideHourAssetControl()
        {
            // Builds the XAML-defined children; without this call the frame would show nothing.
            InitializeComponent();
        }
    }
}
