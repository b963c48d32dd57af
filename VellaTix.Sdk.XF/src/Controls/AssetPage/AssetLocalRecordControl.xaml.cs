/*
 * Code-behind for a compiled-XAML control that takes all its behavior from
 * AssetRecordButtonControl and only loads its own markup.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetLocalRecordControl : AssetRecordButtonControl
    {
        public AssetLocalRecordControl()
        {
            // Builds the elements declared in the paired XAML file, so any named elements stay
            // unset without this call.
            InitializeComponent();
        }
    }
}
