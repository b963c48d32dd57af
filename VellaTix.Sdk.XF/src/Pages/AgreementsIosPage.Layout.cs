/*
 * Builds the iOS agreements page's view tree in code and binds its controls to the controller's
 * commands and Model properties, with colours, fonts and texts taken from application resources.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class AgreementsIosPage : BaseContentPage
    {
        /// <summary>
        /// Phones and tablets differ: on a tablet the list frame gets margins and rounded corners,
        /// and both dividers are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            Title = Translate("sdk.agreements");
            SetThemeResource(this, BackgroundColorProperty, "ColorPrimaryDark", "ColorPrimaryDarkDarkMode");

            var saveItem = new ToolbarItem();
            saveItem.SetBinding(MenuItem.CommandProperty, "CloseAlertPositiveCommand");
            saveItem.Text = Translate("sdk.save");
            ToolbarItems.Add(saveItem);

            var rootLayout = new StackLayout();
            SetThemeResource(rootLayout, BackgroundColorProperty, "ColorBg", "ColorBgDarkMode");
            rootLayout.Spacing = 0d;

            var navigationBar = new NavigationBarControlIos();
            navigationBar.SetBinding(BaseNavigationBarControl.CommandLeftButtonProperty, "CloseAlertNegativeCommand");
            navigationBar.SetBinding(BaseNavigationBarControl.CommandRightButtonProperty, "CloseAlertPositiveCommand");
            navigationBar.SetBinding(BaseNavigationBarControl.IsEnabledRightButtonProperty, "Model.IsPositiveButtonEnabled");
            navigationBar.SetBinding(IsVisibleProperty, new Binding("Model.NavigatedFromSettings",
                converter: (IValueConverter)GetResource("VisibleOniOSTabletFromSettingsConverter")));
            navigationBar.SetBinding(BaseNavigationBarControl.IsVisibleLeftButtonProperty, "Model.IsNegativeButtonVisible");
            navigationBar.SetValue(BaseNavigationBarControl.IsVisibleRightButtonProperty, true);
            navigationBar.TextLeftButton = Translate("sdk.cancel");
            navigationBar.TextRightButton = Translate("sdk.iAgree");
            navigationBar.TextTitle = Translate("sdk.agreements");
            rootLayout.Children.Add(navigationBar);

            var additionalInfoLabel = new Label();
            additionalInfoLabel.FontFamily = (string)GetResource("FontRegular");
            additionalInfoLabel.FontSize = (double)GetResource("SmallFontSize");
            additionalInfoLabel.SetBinding(IsVisibleProperty, "Model.ShowAdditionalAgreementsInfo");
            additionalInfoLabel.SetBinding(Label.TextProperty, "Model.AdditionalAgreementsInfo");
            SetThemeResource(additionalInfoLabel, Label.TextColorProperty, "ColorTextLight", "ColorTextLightDarkMode");
            additionalInfoLabel.Margin = (Thickness)new OnIdiom<Thickness>
            {
                Phone = new Thickness(16d),
                Tablet = new Thickness(32d, 17d, 32d, 16d)
            };
            rootLayout.Children.Add(additionalInfoLabel);

            var topDivider = new BoxView();
            topDivider.HeightRequest = 0.5;
            SetThemeResource(topDivider, BackgroundColorProperty, "ColorDividerIos", "ColorDividerIosDarkMode");
            topDivider.IsVisible = (bool)new OnIdiom<bool> { Phone = true, Tablet = false };
            rootLayout.Children.Add(topDivider);

            var contentFrame = new Frame();
            contentFrame.Padding = new Thickness(0d);
            contentFrame.HasShadow = false;
            contentFrame.IsClippedToBounds = true;
            contentFrame.SetBinding(IsVisibleProperty, "Model.IsContentVisible");
            contentFrame.Margin = (Thickness)new OnIdiom<Thickness>
            {
                Phone = new Thickness(0d),
                Tablet = new Thickness(16d, 0d, 16d, 16d)
            };
            contentFrame.CornerRadius = (float)new OnIdiom<float> { Phone = 0f, Tablet = 8f };

            var agreementsScroll = new ScrollView();
            SetThemeResource(agreementsScroll, BackgroundColorProperty, "ColorCardsBg", "ColorCardsBgDarkMode");

            var agreementsLayout = new StackLayout();
            agreementsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Model.AgreementsList", BindingMode.OneWay);
            BindableLayout.SetItemTemplate(agreementsLayout, new DataTemplate(LoadAgreementItemTemplate));
            agreementsLayout.Spacing = 0d;

            agreementsScroll.Content = agreementsLayout;
            contentFrame.Content = agreementsScroll;
            rootLayout.Children.Add(contentFrame);

            var bottomDivider = new BoxView();
            bottomDivider.HeightRequest = 0.5;
            bottomDivider.Margin = new Thickness(0d, 0d, 0d, 40d);
            SetThemeResource(bottomDivider, BackgroundColorProperty, "ColorDividerIos", "ColorDividerIosDarkMode");
            bottomDivider.IsVisible = (bool)new OnIdiom<bool> { Phone = true, Tablet = false };
            rootLayout.Children.Add(bottomDivider);

            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.HorizontalOptions = LayoutOptions.Center;
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingIndicatorVisible");
            loadingIndicator.SetBinding(IsVisibleProperty, "IsLoadingIndicatorVisible");
            loadingIndicator.VerticalOptions = LayoutOptions.Center;
            rootLayout.Children.Add(loadingIndicator);

            Content = rootLayout;
        }

        private static object GetResource(string key)
        {
            // Throws KeyNotFoundException when the key is absent from application-level resources,
            // so every key used by this page must be defined there.
            return Application.Current.Resources[key];
        }

        private static void SetThemeResource(BindableObject target, BindableProperty property, string lightKey, string darkKey)
        {
            // Resolves both theme values once, up front; the switch between them on theme change
            // is left to SetOnAppTheme.
            target.SetOnAppTheme(property, GetResource(lightKey), GetResource(darkKey));
        }

        /// <summary>
        /// Gets the text through the Translation markup extension, outside of markup.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }
    }
}
