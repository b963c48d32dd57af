/*
 * Builds the landscape landing page's view tree in code: a scrolling stack of banner, channels,
 * hits, marketing and join-us sections, with a loading indicator layered over it. Text, images,
 * visibility and commands bind to the binding context. Named elements are registered in the page's
 * name scope and also stored in page members.
 */
namespace Beltetec.XF.Pages
{
    using FFImageLoading.Forms;
    using VellaTix.Sdk.XF.Controls;
    using VellaTix.Sdk.XF.MarkupExtensions;
    using VellaTix.Sdk.XF.Pages;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class LandingLandscapePage : BaseContentPage
    {
        #region Methods

        private void InitializeComponent()
        {
            var mainGrid = new Grid();

            var scrollView = new ScrollView
            {
                BackgroundColor = this.GetResource<Color>("ColorBg")
            };

            var content = new StackLayout
            {
                Spacing = 0d
            };

            // Banner
            var bannerGrid = new Grid
            {
                HeightRequest = 500d
            };

            var bannerBackground = new BoxView
            {
                WidthRequest = this.GetResource<double>("ScreenWidthDIu"),
                HeightRequest = this.GetResource<double>("ScreenHeightDIu"),
                BackgroundColor = this.GetResource<Color>("ColorPrimaryDark")
            };
            bannerGrid.Children.Add(bannerBackground);

            var bannerImage = new CachedImage
            {
                WidthRequest = this.GetResource<double>("ScreenWidthDIu"),
                HeightRequest = this.GetResource<double>("ScreenHeightDIu"),
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                LoadingPlaceholder = ImageSource.FromFile("placeholder.png")
            };
            bannerImage.SetBinding(CachedImage.SourceProperty, "Model.BannerImageUrl");
            bannerGrid.Children.Add(bannerImage);

            var bannerOverlay = new BoxView
            {
                WidthRequest = this.GetResource<double>("ScreenWidthDIu"),
                HeightRequest = this.GetResource<double>("ScreenHeightDIu"),
                BackgroundColor = this.GetResource<Color>("ColorOverlay50")
            };
            bannerGrid.Children.Add(bannerOverlay);

            var bannerContentGrid = new Grid();
            bannerContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bannerContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
            bannerContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bannerContentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bannerContentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            bannerContentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var logoImage = new CachedImage
            {
                Margin = new Thickness(0d, 60d, 0d, 35d),
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.Center,
                LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
                Source = ImageSource.FromFile("loading_logo.png"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(logoImage, 1);
            bannerContentGrid.Children.Add(logoImage);

            var bannerTextLayout = new StackLayout();
            Grid.SetRow(bannerTextLayout, 1);
            Grid.SetColumn(bannerTextLayout, 1);

            var bannerTitleLabel = new Label
            {
                Margin = new Thickness(16d, 16d, 16d, 8d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontFamily = this.GetResource<string>("FontBold"),
                Style = this.GetResource<Style>("Label34Light"),
                TextColor = this.GetResource<Color>("ColorOverlayContrast"),
                VerticalOptions = LayoutOptions.Start
            };
            bannerTitleLabel.SetBinding(Label.TextProperty, "Model.BannerTitle");
            bannerTextLayout.Children.Add(bannerTitleLabel);

            var bannerDescriptionLabel = new Label
            {
                Margin = new Thickness(16d, 0d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = this.GetResource<Style>("Label16Light"),
                TextColor = this.GetResource<Color>("ColorOverlayContrast"),
                VerticalOptions = LayoutOptions.Start
            };
            bannerDescriptionLabel.SetBinding(Label.TextProperty, "Model.BannerDescription");
            bannerTextLayout.Children.Add(bannerDescriptionLabel);

            bannerContentGrid.Children.Add(bannerTextLayout);

            var bannerButtonsLayout = new StackLayout
            {
                Spacing = 16d
            };
            Grid.SetRow(bannerButtonsLayout, 2);
            Grid.SetColumn(bannerButtonsLayout, 1);

            var bannerJoinUsButton = new ExtendedButton
            {
                Margin = new Thickness(32d, 16d, 32d, 8d),
                Padding = new Thickness(16d, 10d),
                BackgroundColor = this.GetResource<Color>("ColorSecondary"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 48d,
                Text = Translate("sdk.registerButtonLandingPage"),
                TextColor = this.GetResource<Color>("ColorSecondaryContrast")
            };
            bannerJoinUsButton.SetValue(Button.BorderRadiusProperty, 2);
            bannerJoinUsButton.SetBinding(Button.CommandProperty, "GoToJoinUsPageCommand");
            bannerJoinUsButton.SetBinding(VisualElement.IsVisibleProperty, "Model.IsButtonJoinUsVisible");
            bannerButtonsLayout.Children.Add(bannerJoinUsButton);

            var loginButton = new ExtendedButton
            {
                Margin = new Thickness(32d, 0d, 32d, 64d),
                Padding = new Thickness(32d, 10d),
                BackgroundColor = Color.Transparent,
                BorderColor = this.GetResource<Color>("ColorPrimaryContrastDisabled"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 48d,
                Text = Translate("sdk.loginLandingPage"),
                TextColor = this.GetResource<Color>("ColorPrimaryContrast"),
                BorderWidth = Device.RuntimePlatform == Device.iOS ? 1d : 0d
            };
            loginButton.SetValue(Button.BorderRadiusProperty, 2);
            loginButton.SetBinding(Button.CommandProperty, "GoToLoginPageCommand");
            bannerButtonsLayout.Children.Add(loginButton);

            bannerContentGrid.Children.Add(bannerButtonsLayout);
            bannerGrid.Children.Add(bannerContentGrid);
            content.Children.Add(bannerGrid);

            // Channels
            var channelsGrid = new Grid
            {
                BackgroundColor = this.GetResource<Color>("ColorLandscapeChannelBg")
            };
            channelsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            channelsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var channelsTitleLabel = new Label
            {
                Margin = new Thickness(32d, 32d, 32d, 32d),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = this.GetResource<Style>("Label24Light"),
                Text = Translate("sdk.landingPageChannelsTitle"),
                TextColor = this.GetResource<Color>("ColorText"),
                VerticalOptions = LayoutOptions.Start
            };
            channelsGrid.Children.Add(channelsTitleLabel);

            var channelsLayout = new FlexLayout
            {
                Direction = FlexDirection.Row,
                AlignItems = FlexAlignItems.Center,
                Wrap = FlexWrap.Wrap,
                JustifyContent = FlexJustify.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(32d, 0d, 32d, 16d)
            };
            channelsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Model.Channels");
            Grid.SetRow(channelsLayout, 1);
            BindableLayout.SetItemTemplate(channelsLayout, new DataTemplate(this.LoadChannelTemplate));
            channelsGrid.Children.Add(channelsLayout);

            content.Children.Add(channelsGrid);

            // Hits
            var hitsGrid = new Grid
            {
                BackgroundColor = this.GetResource<Color>("ColorBg")
            };
            hitsGrid.SetBinding(VisualElement.IsVisibleProperty, "Model.IsHitSectionVisible");
            hitsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            hitsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var hitsTitleLabel = new Label
            {
                Margin = new Thickness(16d, 32d, 16d, 16d),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = this.GetResource<Style>("Label24Light"),
                Text = Translate("sdk.landingPageVodTitle"),
                TextColor = this.GetResource<Color>("ColorText"),
                VerticalOptions = LayoutOptions.Start
            };
            hitsGrid.Children.Add(hitsTitleLabel);

            var hitsLayout = new StaggeredGridLayout
            {
                Margin = new Thickness(24d, 0d),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(hitsLayout, 1);
            hitsLayout.SetValue(Grid.ColumnSpacingProperty, 16d);
            hitsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, "Model.HitsHeight");
            hitsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, "Model.HitsWidth");
            hitsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, "Model.Hits");
            hitsLayout.SetBinding(Grid.RowSpacingProperty, "Model.HitsSpacing");
            hitsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, new DataTemplate(this.LoadHitTemplate));
            hitsGrid.Children.Add(hitsLayout);

            content.Children.Add(hitsGrid);

            // Marketing contents
            var cmsContentsGrid = new Grid
            {
                BackgroundColor = this.GetResource<Color>("ColorBg")
            };
            cmsContentsGrid.SetBinding(VisualElement.IsVisibleProperty, "Model.IsCmsContentsSectionVisible");
            cmsContentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cmsContentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var cmsContentsTitleLabel = new Label
            {
                Margin = new Thickness(16d, 32d, 16d, 16d),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = this.GetResource<Style>("Label24Light"),
                Text = Translate("sdk.landingPageMarketingInfoTitle"),
                TextColor = this.GetResource<Color>("ColorText"),
                VerticalOptions = LayoutOptions.Start
            };
            cmsContentsGrid.Children.Add(cmsContentsTitleLabel);

            var cmsContentsLayout = new StaggeredGridLayout
            {
                Margin = new Thickness(0d),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(cmsContentsLayout, 1);
            cmsContentsLayout.SetValue(Grid.ColumnSpacingProperty, 1d);
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, "Model.CmsContentsHeight");
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, "Model.CmsContentsWidth");
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, "Model.CmsContents");
            cmsContentsLayout.SetValue(StaggeredGridLayout.LayoutTypeProperty, (StaggeredGridLayoutType)2);
            cmsContentsLayout.SetValue(Grid.RowSpacingProperty, 1d);
            cmsContentsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, new DataTemplate(this.LoadCmsContentTemplate));
            cmsContentsGrid.Children.Add(cmsContentsLayout);

            content.Children.Add(cmsContentsGrid);

            // Join us
            var joinUsGrid = new Grid
            {
                Margin = new Thickness(0d, 32d, 0d, 0d),
                Padding = new Thickness(0d, 32d, 0d, 0d),
                BackgroundColor = this.GetResource<Color>("ColorLandscapeChannelBg")
            };
            joinUsGrid.SetBinding(VisualElement.IsVisibleProperty, "Model.IsJoinUsSectionVisible");
            joinUsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            joinUsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
            joinUsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
            joinUsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var joinUsImage = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                LoadingPlaceholder = ImageSource.FromFile("placeholder.png")
            };
            Grid.SetRowSpan(joinUsImage, 4);
            Grid.SetColumn(joinUsImage, 2);
            joinUsImage.SetBinding(CachedImage.SourceProperty, "Model.JoinUsImageUrl");
            joinUsGrid.Children.Add(joinUsImage);

            var joinUsTitleLabel = new Label
            {
                Margin = new Thickness(32d, 16d, 16d, 4d),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = this.GetResource<Style>("Label24Light"),
                TextColor = this.GetResource<Color>("ColorText"),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(joinUsTitleLabel, 1);
            joinUsTitleLabel.SetBinding(Label.TextProperty, "Model.JoinUsTitle");
            joinUsGrid.Children.Add(joinUsTitleLabel);

            var joinUsDescriptionLabel = new Label
            {
                Margin = new Thickness(32d, 16d, 16d, 32d),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = this.GetResource<Style>("LabelRoboto16Regular"),
                TextColor = this.GetResource<Color>("ColorText"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(joinUsDescriptionLabel, 1);
            Grid.SetColumn(joinUsDescriptionLabel, 1);
            joinUsDescriptionLabel.SetBinding(Label.TextProperty, "Model.JoinUsDescription");
            joinUsGrid.Children.Add(joinUsDescriptionLabel);

            var joinUsButton = new ExtendedButton
            {
                Margin = new Thickness(32d, 0d, 32d, 64d),
                Padding = new Thickness(16d, 10d),
                BackgroundColor = this.GetResource<Color>("ColorSecondary"),
                HorizontalOptions = LayoutOptions.Start,
                MinimumHeightRequest = 48d,
                Text = Translate("sdk.registerButtonLandingPage"),
                TextColor = this.GetResource<Color>("ColorSecondaryContrast"),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(joinUsButton, 2);
            Grid.SetColumn(joinUsButton, 1);
            joinUsButton.SetValue(Button.BorderRadiusProperty, 2);
            joinUsButton.SetBinding(Button.CommandProperty, "GoToJoinUsPageCommand");
            joinUsButton.SetBinding(VisualElement.IsVisibleProperty, "Model.IsButtonJoinUsVisible");
            joinUsGrid.Children.Add(joinUsButton);

            content.Children.Add(joinUsGrid);

            scrollView.Content = content;
            mainGrid.Children.Add(scrollView);

            var loadingIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingIndicatorVisible");
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingIndicatorVisible");
            mainGrid.Children.Add(loadingIndicator);

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            RegisterName(nameScope, "LandingPage", this);
            RegisterName(nameScope, "MainGrid", mainGrid);
            RegisterName(nameScope, "JoinUsButton", joinUsButton);

            this.LandingPage = this;
            this.MainGrid = mainGrid;
            this.JoinUsButton = joinUsButton;

            this.Content = mainGrid;
        }

        private static void RegisterName(Xamarin.Forms.Internals.INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            // StyleId is filled only when unset, so a value already on the element is kept.
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }

        private T GetResource<T>(string key)
        {
            // Page-level resources take precedence over application resources, and the cast throws
            // if the stored value is not a T.
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            return (T)Application.Current.Resources[key];
        }

        #endregion
    }
}
