using Google.Android.Material.BottomNavigation;

namespace VellaTix.Sdk.Lib.Droid.Services
{
    /// <summary>
    /// Styles the native bottom navigation bar of the tabbed pages.
    /// </summary>
    public interface IDroidBottomBarAppearanceService
    {
        void SetStyleForBottomBar(BottomNavigationView bottomNavigationView);
    }
}
