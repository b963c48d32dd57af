/*
 * Builds the asset details popup in code: a header with channel logo, date, time, age rating and
 * titles above a scrolling description and people list. A close icon and a tap on the background
 * both run CloseAssetDetailsPopupCommand.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Controls.AssetPage;
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerAssetDetailsPage : BasePopupPage
    {
        /// <summary>
        /// Transparent full-screen close area under a 528-wide panel on the right, so a tap beside
        /// the panel closes it.
        /// </summary>
        private void InitializeComponent()
        {
            CloseWhenBackgroundIsClicked = true;
            HasSystemPadding = false;
            Animation = new FadeAnimation
            {
                DurationIn = 400,
                DurationOut = 300,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var root = new Grid();

            var closeArea = new BoxView();
            var closeAreaTap = new TapGestureRecognizer();
            closeAreaTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseAssetDetailsPopupCommand");
            closeArea.GestureRecognizers.Add(closeAreaTap);
            root.Children.Add(closeArea);

            var panel = new Grid
            {
                WidthRequest = 528,
                HorizontalOptions = LayoutOptions.End,
                RowSpacing = 0
            };
            panel.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                Resource<Color>("ColorPlayerInfoPanelBg"),
                Resource<Color>("ColorPlayerInfoPanelBgDarkMode"));
            panel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            panel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var gradient = new GradientBoxView
            {
                EndColor = Resource<Color>("ColorPromoGradientEnd"),
                StartColor = Resource<Color>("ColorPromoGradientStart"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            gradient.SetValue(GradientBoxView.AngleGradientProperty, 0d);
            panel.Children.Add(gradient);

            var header = new Grid { Margin = new Thickness(32) };
            header.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            header.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            header.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            header.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var channelInfo = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 4
            };

            var channelLogo = new CachedImage
            {
                WidthRequest = 40,
                HeightRequest = 20,
                Margin = new Thickness(0, 0, 5, 0),
                Aspect = Aspect.AspectFit,
                DownsampleToViewSize = true,
                LoadingPlaceholder = "placeholder.png",
                VerticalOptions = LayoutOptions.Center
            };
            channelLogo.SetBinding(VisualElement.IsVisibleProperty, "Model.IsChannelIconVisible");
            channelLogo.SetBinding(CachedImage.SourceProperty, "Model.ChannelLiveData.LogoUrl");
            channelInfo.Children.Add(channelLogo);

            var dateLabel = new CustomLabel
            {
                FontSize = Resource<double>("SmallFontSize"),
                Style = Resource<Style>("LabelRegular"),
                VerticalOptions = LayoutOptions.Center
            };
            dateLabel.SetBinding(Label.TextProperty, "Model.DateDescription");
            dateLabel.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorPrimaryContrast"),
                Resource<Color>("ColorPrimaryContrastDarkMode"));
            channelInfo.Children.Add(dateLabel);

            var timeLabel = new CustomLabel
            {
                FontSize = Resource<double>("SmallFontSize"),
                Style = Resource<Style>("LabelMedium"),
                VerticalOptions = LayoutOptions.Center
            };
            timeLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Model.AssetTime", converter: Resource<IValueConverter>("TextToVisibilityConverter")));
            timeLabel.SetBinding(Label.TextProperty, "Model.AssetTime");
            timeLabel.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorPrimaryContrast"),
                Resource<Color>("ColorPrimaryContrastDarkMode"));
            channelInfo.Children.Add(timeLabel);

            header.Children.Add(channelInfo);

            var ageRating = new AgeRatingIcon
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 24, 0),
                VerticalOptions = LayoutOptions.Start
            };
            ageRating.SetBinding(AgeRatingIcon.AgeRatingTextProperty, "Model.AgeRating");
            ageRating.SetValue(AgeRatingIcon.FontSizeProperty, 12);
            header.Children.Add(ageRating);

            var titleLabel = new Label
            {
                FontSize = Resource<double>("ExtraLargeFontSize"),
                FontFamily = Resource<string>("FontLight")
            };
            Grid.SetRow(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, "Model.TitleWithSubtitle");
            titleLabel.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorPrimaryContrast"),
                Resource<Color>("ColorPrimaryContrastDarkMode"));
            header.Children.Add(titleLabel);

            var originalTitleLabel = new Label
            {
                FontSize = Resource<double>("SmallFontSize"),
                FontFamily = Resource<string>("FontLight")
            };
            Grid.SetRow(originalTitleLabel, 2);
            originalTitleLabel.SetBinding(Label.TextProperty, "Model.OriginalTitle");
            originalTitleLabel.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorPrimaryContrast"),
                Resource<Color>("ColorPrimaryContrastDarkMode"));
            header.Children.Add(originalTitleLabel);

            var titleDescriptionLabel = new CustomLabel
            {
                FontSize = Resource<double>("SmallFontSize"),
                Style = Resource<Style>("LabelRegular"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(titleDescriptionLabel, 3);
            titleDescriptionLabel.SetBinding(Label.TextProperty, "Model.TitleDescription");
            titleDescriptionLabel.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorPrimaryContrast"),
                Resource<Color>("ColorPrimaryContrastDarkMode"));
            header.Children.Add(titleDescriptionLabel);

            panel.Children.Add(header);

            var closeIcon = new IconFont
            {
                Margin = new Thickness(0, 4, 4, 0),
                FontFamily = Resource<string>("IconFont"),
                FontSize = 24,
                HorizontalOptions = LayoutOptions.End,
                Style = Resource<Style>("IconPlayer"),
                Text = Resource<string>("FontIconClose"),
                VerticalOptions = LayoutOptions.Start
            };
            closeIcon.SetBinding(IconFont.TapCommandProperty, "CloseAssetDetailsPopupCommand");
            closeIcon.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorPrimaryContrast"),
                Resource<Color>("ColorPrimaryContrastDarkMode"));
            panel.Children.Add(closeIcon);

            var scroll = new ScrollView();
            Grid.SetRow(scroll, 1);

            var scrollContent = new StackLayout
            {
                Padding = new Thickness(32, 16, 32, 16),
                Spacing = 0
            };

            var descriptionLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 24),
                FontSize = Resource<double>("SmallFontSize"),
                Style = Resource<Style>("LabelRegular")
            };
            descriptionLabel.SetBinding(Label.TextProperty, "Model.Description");
            descriptionLabel.SetAppThemeColor(Label.TextColorProperty,
                Resource<Color>("ColorText"),
                Resource<Color>("ColorTextDarkMode"));
            scrollContent.Children.Add(descriptionLabel);

            var peopleControl = new AssetPeopleControl();
            peopleControl.SetBinding(AssetPeopleControl.PersonTappedCommandProperty, "PersonTappedCommand");
            peopleControl.SetBinding(BindableLayout.ItemsSourceProperty, "Model.PeopleList");
            scrollContent.Children.Add(peopleControl);

            scroll.Content = scrollContent;
            panel.Children.Add(scroll);

            root.Children.Add(panel);

            Content = root;
        }

        /// <summary>
        /// Throws if the key is missing or holds another type, so every key used here must exist in
        /// the app resources.
        /// </summary>
        static T Resource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }
    }
}
