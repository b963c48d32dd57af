/*
 * Builds the landscape landing page in code. A grid holds a fixed banner, a scroll view and a
 * loading indicator drawn on top. The scroll view holds the channels, hits, CMS contents and
 * join-us sections. Each section's visibility, item sizes and items bind to properties under Model
 * on the binding context, and colors switch between light and dark resource keys. Helper methods
 * look up styles, colors and converters in page resources, then application resources. They also
 * translate keys and register named elements, so the LandingPage, MainGrid and JoinUsButton fields
 * point at the built controls.
 */
using Autofac;
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.XamlInjector;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlFilePath("Pages/LandingLandscapePage.xaml")]
    public partial class LandingLandscapePage : BaseContentPage
    {
        /// <summary>
        /// Builds the page in code. The banner overlay and the scroll view bind IsVisible to the
        /// same flag, one through InverseBooleanConverter, so only one of them shows at a time. The
        /// loading indicator is added last so it draws above both.
        /// </summary>
        private void InitializeComponent()
        {
            var mainGrid = new Grid();

            var bannerOverlay = new XamlInjectorContainer();
            bannerOverlay.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.BannerSectionLandscape);
            bannerOverlay.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Model.IsScrolledEnabled", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            mainGrid.Children.Add(bannerOverlay);

            var scrollView = new ScrollView();
            scrollView.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsScrolledEnabled"));

            var contentLayout = new StackLayout { Spacing = 0d };

            var bannerInjector = new XamlInjectorContainer();
            bannerInjector.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.BannerSectionLandscape);
            contentLayout.Children.Add(bannerInjector);

            // Channels section
            var channelsSection = new Grid();
            SetThemeColor(channelsSection, VisualElement.BackgroundColorProperty, "ColorCardsBg", "ColorCardsBgDarkMode");
            channelsSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsChannelsSectionVisible"));
            channelsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            channelsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var channelsTitle = CreateSectionTitle(new Thickness(32d, 16d, 32d, 32d), "sdk.landingPageChannelsTitle");
            channelsSection.Children.Add(channelsTitle);

            var channelsLayout = new StaggeredGridLayout();
            Grid.SetRow(channelsLayout, 1);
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
            channelTemplateLoader.parentValues = new object[] { channelTemplate, channelsLayout, channelsSection, contentLayout, scrollView, mainGrid, this };
            channelsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, channelTemplate);
            channelsSection.Children.Add(channelsLayout);
            contentLayout.Children.Add(channelsSection);

            // Hits section
            var hitsSection = new Grid();
            SetThemeColor(hitsSection, VisualElement.BackgroundColorProperty, "ColorBg", "ColorBgDarkMode");
            hitsSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsHitSectionVisible"));
            hitsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            hitsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var hitsTitle = CreateSectionTitle(new Thickness(16d, 32d, 16d, 16d), "sdk.landingPageVodTitle");
            hitsSection.Children.Add(hitsTitle);

            var hitsLayout = new StaggeredGridLayout();
            Grid.SetRow(hitsLayout, 1);
            hitsLayout.Margin = new Thickness(24d, 0d);
            hitsLayout.SetValue(Grid.ColumnSpacingProperty, 16d);
            hitsLayout.HorizontalOptions = LayoutOptions.Center;
            hitsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, new Binding("Model.HitsHeight"));
            hitsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, new Binding("Model.HitsWidth"));
            hitsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, new Binding("Model.Hits"));
            hitsLayout.SetBinding(Grid.RowSpacingProperty, new Binding("Model.HitsSpacing"));
            hitsLayout.VerticalOptions = LayoutOptions.Center;

            var hitTemplateLoader = new HitItemTemplate { root = this };
            var hitTemplate = new DataTemplate(hitTemplateLoader.LoadDataTemplate);
            hitTemplateLoader.parentValues = new object[] { hitTemplate, hitsLayout, hitsSection, contentLayout, scrollView, mainGrid, this };
            hitsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, hitTemplate);
            hitsSection.Children.Add(hitsLayout);
            contentLayout.Children.Add(hitsSection);

            // CMS contents section
            var cmsContentsSection = new Grid();
            SetThemeColor(cmsContentsSection, VisualElement.BackgroundColorProperty, "ColorBg", "ColorBgDarkMode");
            cmsContentsSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsCmsContentsSectionVisible"));
            cmsContentsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cmsContentsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var cmsContentsTitle = CreateSectionTitle(new Thickness(16d, 32d, 16d, 16d), "sdk.landingPageMarketingInfoTitle");
            cmsContentsSection.Children.Add(cmsContentsTitle);

            var cmsContentsLayout = new StaggeredGridLayout();
            Grid.SetRow(cmsContentsLayout, 1);
            cmsContentsLayout.Margin = new Thickness(0d);
            cmsContentsLayout.SetValue(Grid.ColumnSpacingProperty, 1d);
            cmsContentsLayout.HorizontalOptions = LayoutOptions.Center;
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemHeightProperty, new Binding("Model.CmsContentsHeight"));
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemWidthProperty, new Binding("Model.CmsContentsWidth"));
            cmsContentsLayout.SetBinding(StaggeredGridLayout.ItemsSourceProperty, new Binding("Model.CmsContents"));
            cmsContentsLayout.SetValue(StaggeredGridLayout.LayoutTypeProperty, StaggeredGridLayoutType.StaggeredLandscape);
            cmsContentsLayout.SetValue(Grid.RowSpacingProperty, 1d);
            cmsContentsLayout.VerticalOptions = LayoutOptions.Center;

            var cmsContentTemplateLoader = new CmsContentItemTemplate { root = this };
            var cmsContentTemplate = new DataTemplate(cmsContentTemplateLoader.LoadDataTemplate);
            cmsContentTemplateLoader.parentValues = new object[] { cmsContentTemplate, cmsContentsLayout, cmsContentsSection, contentLayout, scrollView, mainGrid, this };
            cmsContentsLayout.SetValue(StaggeredGridLayout.ItemTemplateProperty, cmsContentTemplate);
            cmsContentsSection.Children.Add(cmsContentsLayout);
            contentLayout.Children.Add(cmsContentsSection);

            // Join us section
            var joinUsSection = new Grid();
            SetThemeColor(joinUsSection, VisualElement.BackgroundColorProperty, "ColorCardsBg", "ColorCardsBgDarkMode");
            joinUsSection.Margin = new Thickness(0d, 32d, 0d, 0d);
            joinUsSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsJoinUsSectionVisible"));
            joinUsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            joinUsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
            joinUsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
            joinUsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            joinUsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            joinUsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            joinUsSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var joinUsImage = new CachedImage
            {
                Margin = new Thickness(0d, 32d, 0d, 0d),
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                LoadingPlaceholder = ImageSource.FromFile("placeholder.png")
            };
            Grid.SetRowSpan(joinUsImage, 3);
            Grid.SetColumn(joinUsImage, 2);
            joinUsImage.SetBinding(CachedImage.SourceProperty, new Binding("Model.JoinUsImageUrl"));
            joinUsSection.Children.Add(joinUsImage);

            var joinUsTitle = new Label
            {
                Margin = new Thickness(32d, 32d, 16d, 4d),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                MaxLines = 2,
                Style = (Style)FindResource("Label24Light"),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(joinUsTitle, 1);
            joinUsTitle.SetBinding(Label.TextProperty, new Binding("Model.JoinUsTitle"));
            SetThemeColor(joinUsTitle, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            joinUsSection.Children.Add(joinUsTitle);

            var joinUsDescription = new Label
            {
                Margin = new Thickness(32d, 16d, 16d, 32d),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("LabelRoboto16Regular"),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(joinUsDescription, 1);
            Grid.SetColumn(joinUsDescription, 1);
            joinUsDescription.SetBinding(Label.TextProperty, new Binding("Model.JoinUsDescription"));
            SetThemeColor(joinUsDescription, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            joinUsSection.Children.Add(joinUsDescription);

            var joinUsButton = new ExtendedButton
            {
                Margin = new Thickness(32d, 0d, 32d, 64d),
                Padding = new Thickness(16d, 10d),
                HorizontalOptions = LayoutOptions.Start,
                MinimumHeightRequest = 48d,
                Text = Translate("sdk.registerButton"),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(joinUsButton, 2);
            Grid.SetColumn(joinUsButton, 1);
            SetThemeColor(joinUsButton, VisualElement.BackgroundColorProperty, "ColorSecondary", "ColorSecondaryDarkMode");
            joinUsButton.SetValue(Button.BorderRadiusProperty, 2);
            joinUsButton.SetBinding(Button.CommandProperty, new Binding("GoToJoinUsPageCommand"));
            joinUsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsButtonJoinUsVisible"));
            SetThemeColor(joinUsButton, Button.TextColorProperty, "ColorSecondaryContrast", "ColorSecondaryContrastDarkMode");
            joinUsSection.Children.Add(joinUsButton);
            contentLayout.Children.Add(joinUsSection);

            scrollView.Content = contentLayout;
            mainGrid.Children.Add(scrollView);

            var loadingIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoadingIndicatorVisible"));
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingIndicatorVisible"));
            mainGrid.Children.Add(loadingIndicator);

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            RegisterElementName(nameScope, "LandingPage", this);
            RegisterElementName(nameScope, "MainGrid", mainGrid);
            RegisterElementName(nameScope, "JoinUsButton", joinUsButton);

            LandingPage = this;
            MainGrid = mainGrid;
            JoinUsButton = joinUsButton;

            Content = mainGrid;
        }

        /// <summary>
        /// The channels, hits and CMS sections all use this builder; only the margin and the
        /// translation key differ between them.
        /// </summary>
        private Label CreateSectionTitle(Thickness margin, string translationKey)
        {
            var title = new Label
            {
                Margin = margin,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("Label24Light"),
                Text = Translate(translationKey),
                VerticalOptions = LayoutOptions.Start
            };
            SetThemeColor(title, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
            return title;
        }

        /// <summary>
        /// Both keys are resolved once, here, into fixed Color values, so later changes to those
        /// resources do not reach the target.
        /// </summary>
        private void SetThemeColor(BindableObject target, BindableProperty property, string lightKey, string darkKey)
        {
            target.SetAppThemeColor(property, (Color)FindResource(lightKey), (Color)FindResource(darkKey));
        }

        private object FindResource(string key)
        {
            // Page-level resources take precedence; otherwise the lookup falls back to application
            // resources, and the indexer throws if the key exists in neither.
            if (Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // ProvideValue is given a null service provider, so Translation must not depend on
            // one.
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }

        /// <summary>
        /// The name scope entry and StyleId both get the same name, so lookup by either finds the
        /// element unless StyleId was set earlier.
        /// </summary>
        private static void RegisterElementName(Xamarin.Forms.Internals.INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            // A StyleId that is already set is kept; only a missing one takes the registered name.
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }
    }
}
