/*
 * Shows a device list bound to a DevicesListController taken from the dependency lookup. On
 * Android it adds a remove-all toolbar button wired to the controller's command, and on iOS it
 * sizes the list to the space its sibling labels leave.
 */
using System.Linq;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Application = Xamarin.Forms.Application;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DevicesListPage : BaseContentPage, IRemoveCastFromNavigation
    {
        public DevicesListPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Devices list screen";

            var controller = GetDependency<DevicesListController>();

            BindingContext = controller;

            // The button is added only on Android and only when the theme defines
            // ColorPrimaryContrast; otherwise the page has no toolbar button.
            if (Device.RuntimePlatform == Device.Android && Application.Current.Resources.TryGetValue("ColorPrimaryContrast", out var color))
            {
                ToolbarItems.Add(new ToolbarItem
                {
                    Priority = 1,
                    IconImageSource = GetFontImageSource("FontIconDeleteAll", 24, (Color)color),
                    Command = controller.RemoveAllDevicesCommand
                });
            }

            On<iOS>().SetUseSafeArea(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == Device.iOS)
            {
                var rootHeight = RootContainer.Height;

                // The exact type match means subclasses of Label are not subtracted.
                var allLabels = RootContainer.Children.Where(x => x.GetType() == typeof(Label));
                var allLabelsHeight = allLabels.Sum(v => v.Height);

                // For example, a 600 container with labels of 40 and 60 gives the list 500.
                var listViewHeight = rootHeight - allLabelsHeight;
                // A zero or negative remainder leaves HeightRequest unchanged.
                if (listViewHeight > 0)
                {
                    DeviceListView.HeightRequest = listViewHeight;
                }
            }
        }
    }
}
