using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A view cell that shows no touch ripple on Android.
    /// </summary>
    public class NoRippleViewCell : ViewCell
    {
    }
}
