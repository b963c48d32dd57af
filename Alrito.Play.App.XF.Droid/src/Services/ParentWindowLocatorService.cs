using Belberel.Social.Abstractions.Services;
using Plugin.CurrentActivity;

namespace Alrito.Play.App.XF.Droid.Services
{
    /// <summary>
    /// The window the Azure AD B2C sign-in (MSAL) opens over: the activity on screen.
    /// </summary>
    public class ParentWindowLocatorService : IParentWindowLocatorService
    {
        public object GetCurrentParentWindow() => CrossCurrentActivity.Current.Activity;
    }
}
