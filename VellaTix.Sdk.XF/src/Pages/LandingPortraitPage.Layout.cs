/*
 * Builds the portrait landing page in code, with the same section order and Model bindings as the
 * landscape layout. It differs in margins, a bound hits margin, a StaggeredPortrait CMS layout and
 * a two-column join-us grid whose button spans both columns. Its resource lookup returns null
 * instead of throwing, so a missing style or converter is left unset and construction goes on.
 */
namespace VellaTix.Sdk.XF.Pages {
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;
    using FFImageLoading.Forms;
    using VellaTix.Sdk.XF.Controls;
    using VellaTix.Sdk.XF.MarkupExtensions;
    using VellaTix.Sdk.XF.XamlInjector;


    public partial class LandingPortraitPage : BaseContentPage {

        /// <summary>
        /// Two banner containers share one key: the fixed one shows only while scrolling is off,
        /// the one inside the scroll view only while it is on, so exactly one banner is visible.
        /// </summary>
        private void InitializeComponent() {
            var mainGrid = new Grid();

            var bannerSection = new XamlInjectorContainer();
            bannerSection.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.BannerSectionPortrait);
            bannerSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsScrolledEnabled", converter: FindResource("InverseBooleanConverter") as IValueConverter));
            mainGrid.Children.Add(bannerSection);

            var scrollView = new ScrollView();
            SetThemeValue(scrollView, VisualElement.BackgroundColorProperty, "ColorBg", "ColorBgDarkMode");
            scrollView.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsScrolledEnabled"));

            var stackLayout = new StackLayout { Spacing = 0d };

            var scrolledBannerSection = new XamlInjectorContainer();
            scrolledBannerSection.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.BannerSectionPortrait);
            stackLayout.Children.Add(scrolledBannerSection);

            // Channels
            var channelsGrid = new Grid();
            SetThemeValue(channelsGrid, VisualElement.BackgroundColorProperty, "ColorCardsBg", "ColorCardsBgDarkMode");
            channelsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsChannelsSectionVisible"));
            channelsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            channelsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var channelsTitle = new Label {
                Margin = new Thickness(32d, 16d, 32d, 32d),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = FindResource("Label24Light") as Style,
                Text = Translate("sdk.landingPageChannelsTitle"),
                VerticalOptions = LayoutOptions.Start
            };
            SetThemeValue(channelsTitle, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            channelsGrid.Children.Add(channelsTitle);

            var channelsLayout = new StaggeredGridLayout();
            channelsLayout.SetValue(Grid.RowProperty, 1);
            channelsLayout.Margin = new Thickness(32d, 0d, 32d, 16d);
            channelsLayout.SetValue(Grid.ColumnSpacingProperty, 32d);
            channelsLayout.HorizontalOptions = LayoutOptions.Center;
            channelsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, new Binding("Model.ChannelHeight"));
            channelsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, new Binding("Model.ChannelWidth"));
            channelsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, new Binding("Model.Channels"));
            channelsLayout.SetValue(Grid.RowSpacingProperty, 32d);
            channelsLayout.VerticalOptions = LayoutOptions.Center;
            var channelTemplateLoader = new ChannelItemTemplate { root = this };
            var channelTemplate = new DataTemplate(channelTemplateLoader.LoadDataTemplate);
            channelTemplateLoader.parentValues = new object[] { channelTemplate, channelsLayout, channelsGrid, stackLayout, scrollView, mainGrid, this };
            channelsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, channelTemplate);
            channelsGrid.Children.Add(channelsLayout);
            stackLayout.Children.Add(channelsGrid);

            // Hits
            var hitsGrid = new Grid();
            SetThemeValue(hitsGrid, VisualElement.BackgroundColorProperty, "ColorBg", "ColorBgDarkMode");
            hitsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsHitSectionVisible"));
            hitsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            hitsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var hitsTitle = new Label {
                Margin = new Thickness(16d, 32d, 16d, 16d),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = FindResource("Label24Light") as Style,
                Text = Translate("sdk.landingPageVodTitle"),
                VerticalOptions = LayoutOptions.Start
            };
            SetThemeValue(hitsTitle, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            hitsGrid.Children.Add(hitsTitle);

            var hitsLayout = new StaggeredGridLayout();
            hitsLayout.SetValue(Grid.RowProperty, 1);
            hitsLayout.SetBinding(View.MarginProperty, new Binding("Model.HitsMargin"));
            hitsLayout.SetValue(Grid.ColumnSpacingProperty, 16d);
            hitsLayout.HorizontalOptions = LayoutOptions.Center;
            hitsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, new Binding("Model.HitsHeight"));
            hitsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, new Binding("Model.HitsWidth"));
            hitsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, new Binding("Model.Hits"));
            hitsLayout.SetBinding(Grid.RowSpacingProperty, new Binding("Model.HitsSpacing"));
            hitsLayout.VerticalOptions = LayoutOptions.Center;
            var hitTemplateLoader = new HitItemTemplate { root = this };
            var hitTemplate = new DataTemplate(hitTemplateLoader.LoadDataTemplate);
            hitTemplateLoader.parentValues = new object[] { hitTemplate, hitsLayout, hitsGrid, stackLayout, scrollView, mainGrid, this };
            hitsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, hitTemplate);
            hitsGrid.Children.Add(hitsLayout);
            stackLayout.Children.Add(hitsGrid);

            // Cms contents
            var cmsContentsGrid = new Grid();
            SetThemeValue(cmsContentsGrid, VisualElement.BackgroundColorProperty, "ColorBg", "ColorBgDarkMode");
            cmsContentsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsCmsContentsSectionVisible"));
            cmsContentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cmsContentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var cmsContentsTitle = new Label {
                Margin = new Thickness(16d, 32d, 16d, 16d),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = FindResource("Label24Light") as Style,
                Text = Translate("sdk.landingPageMarketingInfoTitle"),
                VerticalOptions = LayoutOptions.Start
            };
            SetThemeValue(cmsContentsTitle, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            cmsContentsGrid.Children.Add(cmsContentsTitle);

            var cmsContentsLayout = new StaggeredGridLayout();
            cmsContentsLayout.SetValue(Grid.RowProperty, 1);
            cmsContentsLayout.Margin = new Thickness(0d);
            cmsContentsLayout.SetValue(Grid.ColumnSpacingProperty, 1d);
            cmsContentsLayout.HorizontalOptions = LayoutOptions.Center;
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, new Binding("Model.CmsContentsHeight"));
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, new Binding("Model.CmsContentsWidth"));
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, new Binding("Model.CmsContents"));
            cmsContentsLayout.SetValue(StaggeredGridLayout.LayoutTypeProperty, StaggeredGridLayoutType.StaggeredPortrait);
            cmsContentsLayout.SetValue(Grid.RowSpacingProperty, 1d);
            cmsContentsLayout.VerticalOptions = LayoutOptions.Center;
            var cmsContentTemplateLoader = new CmsContentItemTemplate { root = this };
            var cmsContentTemplate = new DataTemplate(cmsContentTemplateLoader.LoadDataTemplate);
            cmsContentTemplateLoader.parentValues = new object[] { cmsContentTemplate, cmsContentsLayout, cmsContentsGrid, stackLayout, scrollView, mainGrid, this };
            cmsContentsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, cmsContentTemplate);
            cmsContentsGrid.Children.Add(cmsContentsLayout);
            stackLayout.Children.Add(cmsContentsGrid);

            // Join us
            var joinUsGrid = new Grid();
            SetThemeValue(joinUsGrid, VisualElement.BackgroundColorProperty, "ColorCardsBg", "ColorCardsBgDarkMode");
            joinUsGrid.Margin = new Thickness(0d, 32d, 0d, 0d);
            joinUsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsJoinUsSectionVisible"));
            joinUsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            joinUsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(175d) });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            joinUsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var joinUsImage = new CachedImage {
                Margin = new Thickness(0d, 32d, 0d, 8d),
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("placeholder.png")
            };
            Grid.SetRowSpan(joinUsImage, 3);
            Grid.SetColumn(joinUsImage, 1);
            joinUsImage.SetBinding(CachedImage.SourceProperty, new Binding("Model.JoinUsImageUrl"));
            joinUsGrid.Children.Add(joinUsImage);

            var joinUsTitle = new Label {
                Margin = new Thickness(32d, 32d, 0d, 8d),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = FindResource("Label24Light") as Style,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(joinUsTitle, 0);
            Grid.SetRow(joinUsTitle, 0);
            joinUsTitle.SetBinding(Label.TextProperty, new Binding("Model.JoinUsTitle"));
            SetThemeValue(joinUsTitle, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            joinUsGrid.Children.Add(joinUsTitle);

            var joinUsDescription = new Label {
                Margin = new Thickness(32d, 0d, 0d, 0d),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = FindResource("LabelRoboto16Regular") as Style,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(joinUsDescription, 1);
            Grid.SetColumn(joinUsDescription, 0);
            joinUsDescription.SetBinding(Label.TextProperty, new Binding("Model.JoinUsDescription"));
            SetThemeValue(joinUsDescription, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            joinUsGrid.Children.Add(joinUsDescription);

            var joinUsButton = new ExtendedButton();
            Grid.SetRow(joinUsButton, 2);
            Grid.SetColumnSpan(joinUsButton, 2);
            joinUsButton.SetValue(Button.PaddingProperty, new Thickness(16d, 10d));
            SetThemeValue(joinUsButton, VisualElement.BackgroundColorProperty, "ColorSecondary", "ColorSecondaryDarkMode");
#pragma warning disable CS0618
            joinUsButton.SetValue(Button.BorderRadiusProperty, 2);
#pragma warning restore CS0618
            joinUsButton.SetBinding(Button.CommandProperty, new Binding("GoToJoinUsPageCommand"));
            joinUsButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            joinUsButton.MinimumHeightRequest = 48d;
            joinUsButton.Text = Translate("sdk.registerButton");
            SetThemeValue(joinUsButton, Button.TextColorProperty, "ColorSecondaryContrast", "ColorSecondaryContrastDarkMode");
            joinUsButton.VerticalOptions = LayoutOptions.Start;
            joinUsButton.Margin = new Thickness(32d, 32d);
            joinUsGrid.Children.Add(joinUsButton);
            stackLayout.Children.Add(joinUsGrid);

            scrollView.Content = stackLayout;
            mainGrid.Children.Add(scrollView);

            var activityIndicator = new ActivityIndicator {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoadingIndicatorVisible"));
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingIndicatorVisible"));
            mainGrid.Children.Add(activityIndicator);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("LandingPage", this);
            if (StyleId == null) {
                StyleId = "LandingPage";
            }
            nameScope.RegisterName("MainGrid", mainGrid);
            if (mainGrid.StyleId == null) {
                mainGrid.StyleId = "MainGrid";
            }
            nameScope.RegisterName("JoinUsButton", joinUsButton);
            if (joinUsButton.StyleId == null) {
                joinUsButton.StyleId = "JoinUsButton";
            }
            LandingPage = this;
            MainGrid = mainGrid;
            JoinUsButton = joinUsButton;

            Content = mainGrid;
        }

        private object FindResource(string key) {
            // Page resources win over application resources; a missing key yields null, so the
            // "as" casts leave styles or converters unset.
            if (Resources != null && Resources.TryGetValue(key, out var value)) {
                return value;
            }
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value)) {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Values pass through as untyped objects, including null for a missing key, so the two
        /// keys may name any resource type the target property accepts.
        /// </summary>
        private void SetThemeValue(BindableObject target, BindableProperty property, string lightKey, string darkKey) {
            target.SetOnAppTheme(property, FindResource(lightKey), FindResource(darkKey));
        }

        private static string Translate(string key) {
            // ProvideValue gets a null service provider; a non-string result becomes null text.
            return ((IMarkupExtension)new Translation { Key = key }).ProvideValue(null) as string;
        }
    }
}
