/*
 * A record button control whose look comes from its paired XAML markup, loaded on construction.
 */
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage {
    public partial class AssetNetworkRecordControl : AssetRecordButtonControl {
        public AssetNetworkRecordControl() {
            // Builds the elements declared in the XAML; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
