using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace VellaTix.Sdk.XF.Droid.Controls
{
    /// <summary>
    /// The native view drawing a Forms element: its renderer's view, or null while it has none.
    /// </summary>
    public static class ElementNativeViewExtensions
    {
        public static AView GetNativeView(this Element self)
        {
            return self is VisualElement visualElement ? Platform.GetRenderer(visualElement)?.View : null;
        }

        public static AViewGroup GetNativeViewGroup(this Element self)
        {
            return self.GetNativeView() as AViewGroup;
        }
    }
}
