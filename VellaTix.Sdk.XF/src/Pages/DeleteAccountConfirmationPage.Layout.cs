/*
 * Builds the account-deletion check in code: a sign-in button for each of Apple, Facebook and
 * Google, a separator, login and password entries bound two-way to Model, and a check button. A
 * centred activity indicator sits in the same Grid cell over the scrolling form.
 */
using System.Windows.Input;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.MarkupExtensions;
using Belberel.Social.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class DeleteAccountConfirmationPage : BaseContentPage, IRemoveCastFromNavigation
    {
        /// <summary>
        /// This field is assigned only near the end of InitializeComponent, so it is null until
        /// then.
        /// </summary>
        private ScrollView Stack;
        private CustomEntry PasswordEntry;

        /// <summary>
        /// Scrolls the focused entry into view above the keyboard.
        /// </summary>
        private void LoginEntry_Focused(object sender, FocusEventArgs e)
        {
            // The scroll is started without being awaited.
            Stack?.ScrollToAsync((Element)sender, ScrollToPosition.MakeVisible, true);
        }

        private void InitializeComponent()
        {
            Title = Translate("sdk.deleteUserAccount");
            this.SetAppThemeColor(BackgroundColorProperty, (Color)StaticResource("ColorBg"), (Color)StaticResource("ColorBgDarkMode"));

            var content = new StackLayout { Margin = new Thickness(16) };

            var infoLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 16),
                Style = (Style)StaticResource("LabelRoboto16Regular"),
                Text = Translate("sdk.deleteUserAccountInfo"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            infoLabel.SetAppThemeColor(Label.TextColorProperty, (Color)StaticResource("ColorTextLight"), (Color)StaticResource("ColorTextLightDarkMode"));
            content.Children.Add(infoLabel);

            var appleButton = new AppleLoginButton { Margin = new Thickness(0, 0, 0, 4) };
            appleButton.SetBinding(BaseSocialButton.IsEnabledProperty, "Model.AppleLoginModel.IsButtonEnabled");
            appleButton.SetBinding(IsVisibleProperty, "Model.AppleLoginModel.IsSectionVisible");
            appleButton.SetBinding(BaseSocialButton.OnErrorCommandProperty, "SocialLoginErrorCommand");
            appleButton.SetBinding(BaseSocialButton.OnSuccessCommandProperty, "SocialLoginSuccessCommand");
            appleButton.Text = Translate("sdk.deleteUserAccountVerifyAppleId");
            content.Children.Add(appleButton);

            var facebookButton = new FacebookLoginButton { Margin = new Thickness(0, 0, 0, 4) };
            facebookButton.SetBinding(BaseSocialButton.IsEnabledProperty, "Model.FacebookLoginModel.IsButtonEnabled");
            facebookButton.SetBinding(IsVisibleProperty, "Model.FacebookLoginModel.IsSectionVisible");
            facebookButton.SetBinding(BaseSocialButton.OnErrorCommandProperty, "SocialLoginErrorCommand");
            facebookButton.SetBinding(BaseSocialButton.OnSuccessCommandProperty, "SocialLoginSuccessCommand");
            facebookButton.SetBinding(FacebookLoginButton.PermissionsProperty, "Model.FacebookLoginModel.Permissions");
            facebookButton.Text = Translate("sdk.deleteUserAccountVerifyFacebook");
            content.Children.Add(facebookButton);

            var googleButton = new GoogleLoginButton { Margin = new Thickness(0, 0, 0, 4) };
            googleButton.SetBinding(GoogleLoginButton.IosClientIdProperty, "Model.GoogleLoginModel.IosClientId");
            googleButton.SetBinding(BaseSocialButton.IsEnabledProperty, "Model.GoogleLoginModel.IsButtonEnabled");
            googleButton.SetBinding(IsVisibleProperty, "Model.GoogleLoginModel.IsSectionVisible");
            googleButton.SetBinding(BaseSocialButton.OnErrorCommandProperty, "SocialLoginErrorCommand");
            googleButton.SetBinding(BaseSocialButton.OnSuccessCommandProperty, "SocialLoginSuccessCommand");
            googleButton.Text = Translate("sdk.deleteUserAccountVerifyGoogle");
            googleButton.SetBinding(GoogleLoginButton.WebClientIdProperty, "Model.GoogleLoginModel.ServerClientId");
            content.Children.Add(googleButton);

            var separator = new Grid { ColumnSpacing = 0, IsVisible = false };
            separator.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            separator.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            separator.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            separator.Triggers.Add(CreateVisibilityTrigger("Model.AppleLoginModel.IsSectionVisible"));
            separator.Triggers.Add(CreateVisibilityTrigger("Model.FacebookLoginModel.IsSectionVisible"));
            separator.Triggers.Add(CreateVisibilityTrigger("Model.GoogleLoginModel.IsSectionVisible"));

            var leftLine = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)StaticResource("ColorPrimaryContrastDisabled"),
                VerticalOptions = LayoutOptions.Center
            };
            separator.Children.Add(leftLine);

            var orLabel = new Label
            {
                Margin = new Thickness(18, 16),
                FontFamily = (string)StaticResource("FontRegular"),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = Translate("sdk.orLoginWith"),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(orLabel, 1);
            orLabel.SetAppThemeColor(Label.TextColorProperty, (Color)StaticResource("ColorTextLight"), (Color)StaticResource("ColorTextLightDarkMode"));
            separator.Children.Add(orLabel);

            var rightLine = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)StaticResource("ColorPrimaryContrastDisabled"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(rightLine, 2);
            separator.Children.Add(rightLine);
            content.Children.Add(separator);

            var loginSection = new StackLayout();
            var loginLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 4),
                Style = (Style)StaticResource("LabelRoboto12Regular"),
                Text = Translate("sdk.loginInputLabel"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            loginLabel.SetAppThemeColor(Label.TextColorProperty, (Color)StaticResource("ColorTextLight"), (Color)StaticResource("ColorTextLightDarkMode"));
            loginSection.Children.Add(loginLabel);

            var loginEntry = new CustomEntry
            {
                HeightRequest = 48,
                Style = (Style)StaticResource("CustomEntryStyle"),
                Keyboard = Keyboard.Email,
                ReturnType = ReturnType.Next,
                VerticalOptions = LayoutOptions.Center
            };
            loginEntry.Focused += LoginEntry_Focused;
            loginEntry.SetBinding(Entry.TextProperty, "Model.Login", BindingMode.TwoWay);
            loginSection.Children.Add(loginEntry);
            content.Children.Add(loginSection);

            var passwordSection = new StackLayout();
            var passwordLabel = new Label
            {
                Margin = new Thickness(0, 4),
                Style = (Style)StaticResource("LabelRoboto12Regular"),
                Text = Translate("sdk.passwordInputHeader"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            passwordLabel.SetAppThemeColor(Label.TextColorProperty, (Color)StaticResource("ColorTextLight"), (Color)StaticResource("ColorTextLightDarkMode"));
            passwordSection.Children.Add(passwordLabel);

            PasswordEntry = new CustomEntry
            {
                HeightRequest = 48,
                AutomationId = "LoginPageEntryPasswordId",
                Style = (Style)StaticResource("CustomEntryStyle"),
                IsPassword = true,
                ReturnType = ReturnType.Next,
                VerticalOptions = LayoutOptions.Center
            };
            PasswordEntry.Focused += LoginEntry_Focused;
            PasswordEntry.SetBinding(Entry.TextProperty, "Model.Password", BindingMode.TwoWay);
            passwordSection.Children.Add(PasswordEntry);
            content.Children.Add(passwordSection);

            var checkButton = new ExtendedButton
            {
                Margin = new Thickness(0, 32),
                BackgroundColor = (Color)StaticResource("ColorTertiary"),
                MinimumHeightRequest = 48,
                VerticalOptions = LayoutOptions.End
            };
            checkButton.SetValue(Button.BorderRadiusProperty, 2);
            checkButton.SetBinding(Button.CommandProperty, "CheckCommand");
            checkButton.DisabledButtonTextColor = (Color)StaticResource("ColorTertiaryContrast");
            checkButton.SetBinding(ExtendedButton.IsEnabledProperty, "Model.IsCheckButtonEnabled");
            checkButton.Text = Translate("sdk.deleteUserAccountVerify");
            checkButton.TextColor = (Color)StaticResource("ColorTertiaryContrast");
            content.Children.Add(checkButton);

            Stack = new ScrollView { Content = content };

            var root = new Grid();
            root.Children.Add(Stack);

            var indicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, "Model.IsIndicatorVisible");
            indicator.SetBinding(IsVisibleProperty, "Model.IsIndicatorVisible");
            root.Children.Add(indicator);

            Content = root;
        }

        /// <summary>
        /// Each trigger makes the separator visible on its own, so the separator shows when at
        /// least one sign-in section is visible and stays hidden otherwise.
        /// </summary>
        private static DataTrigger CreateVisibilityTrigger(string path)
        {
            // The trigger compares the bound value with the string "True" instead of a bool.
            var trigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding(path),
                Value = "True"
            };
            // When no trigger matches, the separator falls back to the IsVisible = false it was
            // created with.
            trigger.Setters.Add(new Setter { Property = IsVisibleProperty, Value = true });
            return trigger;
        }

        private static string Translate(string key)
        {
            // The markup extension is given no service provider, so the translation depends only
            // on the key.
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }

        private object StaticResource(string key)
        {
            // Page resources take precedence over application resources with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // A key missing from both dictionaries throws here rather than returning null.
            return Application.Current.Resources[key];
        }
    }
}
