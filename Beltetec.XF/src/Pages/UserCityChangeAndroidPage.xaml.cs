/*
 * Android city-change page whose XAML binds to a controller taken from the dependency container;
 * when the radio choice is the "other" option, it shows the OtherCity field and scrolls to it once
 * the controller has loaded.
 */
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Beltetec.XF.Controllers;

namespace Beltetec.XF.Pages
{
    public partial class UserCityChangeAndroidPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private readonly UserCityChangeController controller;

        public UserCityChangeAndroidPage()
        {
            InitializeComponent();

            AnalyticsPageName = "User city change page";

            controller = GetDependency<UserCityChangeController>();
            BindingContext = controller;
        }

        void ScrollToOther()
        {
            // The scroll task is not awaited and runs without animation.
            ScrollView.ScrollToAsync(OtherCity, ScrollToPosition.End, false);
        }

        private void RadioGroup_OnCheckedChanged(object sender, int selectedIndex)
        {
            // Assigning inside the condition both sets OtherCity's visibility and tests it, so
            // picking any other option hides the field again.
            if (OtherCity.IsVisible = controller.IsSelectedOther(selectedIndex))
            {
                if (controller.IsLoaded)
                {
                    ScrollToOther();
                }
            }
        }
    }
}
