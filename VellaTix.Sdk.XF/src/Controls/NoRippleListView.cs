using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A list view whose rows show no touch ripple on Android.
    /// </summary>
    public class NoRippleListView : ListView
    {
    }
}
