/*
 * Shows a spinner tinted with the app resource "ColorSecondary". On Android it stays centred and
 * transparent; elsewhere it fills its space over a dimmed backdrop.
 */
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace VellaTix.Sdk.XF.Controls
{
    public class ActivityIndicatorWithBackground : ActivityIndicator
    {
        public ActivityIndicatorWithBackground()
        {
            Color = (Color)Application.Current.Resources["ColorSecondary"];
            // MultiplyAlpha(0.3) turns opaque black into 30% black, so content behind stays
            // visible but darkened.
            BackgroundColor = Device.RuntimePlatform == Device.Android
                ? Color.Transparent
                : Color.FromHex("#000").MultiplyAlpha(0.3);
            VerticalOptions = Device.RuntimePlatform == Device.Android
                ? LayoutOptions.Center
                : LayoutOptions.FillAndExpand;
            HorizontalOptions = Device.RuntimePlatform == Device.Android
                ? LayoutOptions.Center
                : LayoutOptions.FillAndExpand;
        }
    }
}
