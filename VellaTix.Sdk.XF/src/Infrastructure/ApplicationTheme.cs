/*
 * Returns the app theme the user set, falling back to the system-requested theme when that is
 * Unspecified.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Infrastructure
{
    public static class ApplicationTheme
    {
        public static OSAppTheme Current => Application.Current.UserAppTheme != OSAppTheme.Unspecified
            ? Application.Current.UserAppTheme
            : Application.Current.RequestedTheme;
    }
}
