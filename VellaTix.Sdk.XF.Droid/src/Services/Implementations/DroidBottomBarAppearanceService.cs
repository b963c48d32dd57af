/*
 * Implements the bottom bar styling hook with an empty method, leaving the navigation view's
 * appearance unchanged.
 */
using Google.Android.Material.BottomNavigation;
using VellaTix.Sdk.Lib.Droid.Services;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    public class DroidBottomBarAppearanceService : IDroidBottomBarAppearanceService
    {
        public void SetStyleForBottomBar(BottomNavigationView bottomNavigationView)
        {
        }
    }
}
