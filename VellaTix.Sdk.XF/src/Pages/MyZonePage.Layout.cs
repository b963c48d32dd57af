/*
 * Builds the My Zone page in code: a vertical stack with a horizontal banner gallery, six pairs of
 * subheader and horizontal tile row, a no-content message and a spacer for the navigation bar, all
 * in a scroll view under a loading indicator. Every size, colour, font and template comes from
 * Resource, which prefers page resources over application ones. The built scroll view and banner
 * gallery are stored in the page's ScrollView and BannersGallery members once the tree exists.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class MyZonePage : BaseContentPage, IScrollContentToTop
    {
        /// <summary>
        /// Each subheader and its tile row get the same visibility path, so a header and its row
        /// appear and hide together. The loading indicator binds IsLoadingIndicatorVisible directly
        /// on the binding context rather than under Model.
        /// </summary>
        private void InitializeComponent()
        {
            Title = Translate("sdk.myZone");
            BackgroundColor = Resource<Color>("ColorBg");

            var bannersGallery = new DordenorGridView
            {
                WidthRequest = Resource<double>("ScreenWidthDIu"),
                BackgroundColor = Resource<Color>("BannerBgColor"),
                ItemTemplate = Resource<DataTemplate>("TileDataTemplateSelector")
            };
            bannersGallery.SetValue(DordenorGridView.ColumnSpacingProperty, 0d);
            bannersGallery.SetBinding(DordenorGridView.ContentPaddingProperty,
                new Binding("Model.BannersModel.Items", converter: Resource<IValueConverter>("BannersContainerPaddingConverter")));
            bannersGallery.SetValue(DordenorGridView.IsHorizontalProperty, true);
            bannersGallery.SetBinding(VisualElement.IsVisibleProperty, "Model.BannersModel.AreBannersVisible");
            bannersGallery.SetBinding(DordenorGridView.ItemsSourceProperty, "Model.BannersModel.Items");

            var noContentTitle = new Label
            {
                Margin = new Thickness(0, 0, 0, 8),
                FontFamily = Resource<string>("FontLight"),
                FontSize = Resource<double>("ExtraLargeFontSize"),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                Text = Translate("sdk.noContents"),
                TextColor = Resource<Color>("ColorText")
            };

            var noContentSubheader = new Label
            {
                FontFamily = Resource<string>("FontRegular"),
                FontSize = Resource<double>("MediumFontSize"),
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Resource<Color>("ColorTextLight")
            };
            noContentSubheader.SetBinding(Label.TextProperty, "Model.NoContentSubheaderText");

            var noDataInfo = new StackLayout
            {
                Margin = new Thickness(16),
                VerticalOptions = LayoutOptions.Center,
                Children = { noContentTitle, noContentSubheader }
            };
            noDataInfo.SetBinding(VisualElement.IsVisibleProperty, "Model.ShowNoDataInfo");

            var navigationBarSpace = new BoxView
            {
                HeightRequest = Resource<double>("SpaceForVirtualNavigationBar"),
                Margin = new Thickness(0),
                Color = Color.Transparent
            };

            var content = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    bannersGallery,
                    CreateSubheader("sdk.myRecordings", "Model.HasAnyNetworkRecordings", "GoToNetworkRecordingsCommand"),
                    CreateTilesGrid("DoubleContentPaddingHorizontalBottom", "Model.HasAnyNetworkRecordings", "Model.NetworkRecordings"),
                    CreateSubheader("sdk.scheduledRecordingsLocal", "Model.HasAnyLocalRecordings", "GoToLocalRecordingsCommand"),
                    CreateTilesGrid("DoubleContentPaddingHorizontalBottom", "Model.HasAnyLocalRecordings", "Model.LocalRecordings"),
                    CreateSubheader("sdk.continueCatchup", "Model.HasAnyContinueContents", "TapContinueWatchingCommand"),
                    CreateTilesGrid("DoubleContentPaddingHorizontalBottom", "Model.HasAnyContinueContents", "Model.ContinueContents"),
                    CreateSubheader("sdk.favouriteVods", "Model.HasAnyFavoriteVods", "GoToFavoriteVodsCommand"),
                    CreateTilesGrid("DoubleContentPaddingHorizontalTopAndEndlessBottom", "Model.HasAnyFavoriteVods", "Model.FavoriteVods"),
                    CreateSubheader("sdk.recommendedForToday", "Model.HasAnyRecommendedForToday", "TapRecommendedCommand", "RecommendedToplistNavigationModel"),
                    CreateTilesGrid("DoubleContentPaddingHorizontalBottom", "Model.HasAnyRecommendedForToday", "Model.RecommendedForToday"),
                    CreateSubheader("sdk.recommendedForLastSevenDays", "Model.HasAnyRecommendedCatchups", "TapRecommendedCommand", "RecommendedCatchupsToplistNavigationModel"),
                    CreateTilesGrid("DoubleContentPaddingHorizontalBottom", "Model.HasAnyRecommendedCatchups", "Model.RecommendedCatchups"),
                    noDataInfo,
                    navigationBarSpace
                }
            };

            var scrollView = new Xamarin.Forms.ScrollView
            {
                Content = content
            };

            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingIndicatorVisible");
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingIndicatorVisible");

            var grid = new Grid
            {
                Children = { scrollView, loadingIndicator }
            };
            CompressedLayout.SetIsHeadless(grid, true);

            ScrollView = scrollView;
            BannersGallery = bannersGallery;

            Content = grid;
        }

        private SubheaderControl CreateSubheader(string textKey, string visibilityPath, string commandPath, string commandParameterPath = null)
        {
            var subheader = new SubheaderControl
            {
                Margin = Resource<Thickness>("SubheaderMargin"),
                HeaderStyle = Resource<Style>("LabelSubHeader"),
                Text = Translate(textKey)
            };
            // Every subheader shows an arrow and a top border but no bottom border.
            subheader.SetValue(SubheaderControl.IsArrowVisibleProperty, true);
            subheader.SetValue(SubheaderControl.IsBottomBorderVisibleProperty, false);
            subheader.SetValue(SubheaderControl.IsTopBorderVisibleProperty, true);
            subheader.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            // The command path is read from the binding context itself, not from Model like the
            // visibility path.
            subheader.SetBinding(SubheaderControl.TapCommandProperty, commandPath);
            // Only the recommendation subheaders pass a parameter, which tells the shared
            // TapRecommendedCommand which toplist to open.
            if (commandParameterPath != null)
            {
                subheader.SetBinding(SubheaderControl.TapCommandParameterProperty, commandParameterPath);
            }

            return subheader;
        }

        private DordenorGridView CreateTilesGrid(string paddingKey, string visibilityPath, string itemsPath)
        {
            var tilesGrid = new DordenorGridView
            {
                ContentPadding = Resource<Thickness>(paddingKey),
                ItemTemplate = Resource<DataTemplate>("TileDataTemplateSelector")
            };
            // Tile rows keep a 16 unit gap between columns, while the banner row uses 0.
            tilesGrid.SetValue(DordenorGridView.ColumnSpacingProperty, 16d);
            tilesGrid.SetValue(DordenorGridView.IsHorizontalProperty, true);
            tilesGrid.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            tilesGrid.SetBinding(DordenorGridView.ItemsSourceProperty, itemsPath);

            return tilesGrid;
        }

        /// <summary>
        /// Looks the key up in the page's own Resources first, then in the application's; a missing
        /// key in both throws, and a value of another type fails the cast.
        /// </summary>
        private T Resource<T>(string key)
        {
            // A null page dictionary falls through to the application lookup instead of throwing.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            return (T)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // ProvideValue is called with a null service provider, so Translation must not need
            // one.
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }
    }
}
