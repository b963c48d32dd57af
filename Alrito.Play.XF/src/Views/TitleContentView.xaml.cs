/*
 * Builds the title view and, on iOS only, shifts its logo to the right using the screen width
 * resolved from the app's container.
 */
using Autofac;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Alrito.Play.XF.Views
{
    public partial class TitleContentView : ContentView
    {
        public TitleContentView()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // Without a built container this step is skipped and the logo keeps its XAML
                // margin.
                if (AppContainer.Container != null)
                {
                    using (var scope = AppContainer.Container.BeginLifetimeScope())
                    {
                        var screenDimensionsManager = scope.Resolve<IScreenDimensionsManager>();

                        const double ContentHorizontalPadding = 124d / 2d;
                        const double DefaultLeftMargin = 46d;

                        // For a screen 375 units wide, 187.5 - 62 - 46 gives a left margin of
                        // 79.5. Screens narrower than 216 units get a negative margin.
                        var horizontalMargin = screenDimensionsManager.ScreenWidthDIu / 2d - ContentHorizontalPadding - DefaultLeftMargin;

                        AppLogo.Margin = new Thickness(horizontalMargin, 0, 0, 0);
                    }



                }
            }
        }
    }
}
