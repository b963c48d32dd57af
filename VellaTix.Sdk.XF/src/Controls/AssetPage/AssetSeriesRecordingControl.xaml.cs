/*
 * Record-button control variant whose only added code loads its compiled XAML markup in the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetSeriesRecordingControl : AssetRecordButtonControl
    {
        public AssetSeriesRecordingControl()
        {
            // Builds the child views declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
