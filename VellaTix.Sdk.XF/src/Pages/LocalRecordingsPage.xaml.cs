/*
 * Builds the local recordings page from XAML and binds it to a controller obtained through
 * dependency lookup.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LocalRecordingsPage : BaseContentPage
    {
        public LocalRecordingsPage()
        {
            InitializeComponent();
            BindingContext = this.GetDependency<LocalRecordingsController>();
            // Turning off the iOS safe area lets page content extend under the status bar and
            // notch.
            Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);
        }
    }
}
