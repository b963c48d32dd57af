using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Side-menu page of the app; navigation closes its menu after every page change and the back
    /// button handling checks whether the menu is open.
    /// </summary>
    public class ExtendedMasterDetailPage : MasterDetailPage
    {
        public void HideMenu()
        {
            IsPresented = false;
        }
    }
}
