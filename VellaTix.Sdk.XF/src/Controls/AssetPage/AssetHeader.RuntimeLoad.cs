/*
 * Loads this header's XAML layout at runtime, then stores its named button stack in a field for
 * later use.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    public partial class AssetHeader : StackLayout
    {
        private StackLayout AssetButtons;

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::VellaTix.Sdk.XF.Controls.AssetPage.AssetHeader));
            // The name lookup has to follow LoadFromXaml, because the named elements only exist
            // once the XAML is loaded.
            AssetButtons = this.FindByName<global::Xamarin.Forms.StackLayout>("AssetButtons");
        }
    }
}
