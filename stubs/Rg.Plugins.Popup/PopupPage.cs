// Stand-in for Rg.Plugins.Popup.Pages.PopupPage: a ContentPage shown over the current page, with
// the properties the popups set (animation, close on background click, system padding); and
// Rg.Plugins.Popup.Popup, which hands Android's back to the popup on top.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), null,
                defaultValueCreator: _ => new ScaleAnimation());

        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public bool HasSystemPadding
        {
            get => (bool)GetValue(HasSystemPaddingProperty);
            set => SetValue(HasSystemPaddingProperty, value);
        }
    }
}

namespace Rg.Plugins.Popup
{
    /// <summary>
    /// Android's back reaches the popups only through the activity: with a popup shown, the top one
    /// hears it and closes unless it keeps it; otherwise the activity's own back runs.
    /// </summary>
    public static class Popup
    {
        public static bool SendBackPressed(System.Action backPressedHandler = null)
        {
            var stack = Services.PopupNavigation.Instance.PopupStack;
            if (stack.Count == 0)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            var top = stack[stack.Count - 1];
            if (!top.SendBackButtonPressed())
                Device.BeginInvokeOnMainThread(async () => await Services.PopupNavigation.Instance.RemovePageAsync(top));
            return true;
        }
    }
}

// Imported by the callers with no member used: the namespaces only.

namespace Rg.Plugins.Popup.Contracts
{
    internal static class NamespaceMarker
    {
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
