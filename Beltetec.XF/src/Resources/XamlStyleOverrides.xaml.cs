/*
 * Builds the app's resource dictionary in a fixed order: it sets age rating colours, computes
 * layout sizes from screen dimensions resolved through the Autofac container, sets a player logo,
 * loads the XAML-defined resources, and finally overrides the icon font on Android.
 */
using Autofac;
using Beltetec.XF.Tiles.ViewCells;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class XamlStyleOverrides : ResourceDictionary
    {
        public XamlStyleOverrides()
        {
            this["AgeRatingBackgroundColor"] = Color.Transparent;
            this["AgeRating0Color"] = Color.White;
            this["AgeRating8Color"] = Color.White;
            this["AgeRating12Color"] = Color.White;
            this["AgeRating16Color"] = Color.White;
            this["AgeRating18Color"] = Color.White;

            // A short-lived lifetime scope resolves the screen dimensions service and is disposed
            // once the sizes are stored.
            using (ILifetimeScope scope = AppContainer.Container.BeginLifetimeScope())
            {
                IScreenDimensionsManager screenDimensionsManager = scope.Resolve<IScreenDimensionsManager>();
                SetAssetPageTileWidth(screenDimensionsManager);
            }

            this["PlayerLogo"] = "player_logo.png";

            InitializeComponent();

            if (Device.RuntimePlatform == Device.Android)
            {
                // Assigned after InitializeComponent so it replaces any IconFont entry the
                // compiled XAML adds.
                this["IconFont"] = "AndroidIconFontGr";
            }
        }

        private void SetAssetPageTileWidth(IScreenDimensionsManager screenDimensionsManager)
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Screen width minus two small photo tiles and 50 fixed units, e.g. 1024 - 2×100 -
                // 50 = 774.
                this["AssetPageTileWidth"] = screenDimensionsManager.ScreenWidthDIu - 2 * CalleLinConstants.Sizes.SmallPhotoTileWidth - 32 - 16 - 2;
            }
            // Set on every idiom, unlike the tablet-only width above.
            this["NewAssetSimilarItemsPerRow"] = 2;
        }
    }
}
