/*
 * Contract for passing a navigation page's element changes to a native view group and for
 * refreshing the toolbar.
 */
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Dordenor.Sdk.XF.Droid.Services
{
    public interface INavigationPageService
    {
        void OnElementChanged(ElementChangedEventArgs<NavigationPage> e, ViewGroup viewGroup);
        void UpdateToolbar();
    }
}
