using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Views
{
    /// <summary>
    /// Title view shown on the tabbed home page: the app's header logo, start-aligned.
    /// </summary>
    public class TitleContentView : ContentView
    {
        public TitleContentView()
        {
            Content = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = "logo_app_header.png"
            };
        }
    }
}
