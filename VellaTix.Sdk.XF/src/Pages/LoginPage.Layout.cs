/*
 * Builds the login page's view tree in code: a scrollable stack of logo, info label, login,
 * password and custom entries, login button and two link buttons, with a busy indicator over it in
 * one grid cell. Five taps on the logo run a bound command. The entries bind two-way to model
 * fields or through the page's binding objects, each copied per element by Own. Their Completed
 * and Unfocused events go to handlers of the page.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The login page has no XAML: its layout is built here, bound through the bindings declared in
    /// LoginPage.Bindings.cs (paths on the LoginController set as BindingContext).
    /// </summary>
    public partial class LoginPage
    {
        private Label AccessDataInfo;
        private CustomEntry LoginEntry;
        private CustomEntry PasswordEntry;
        private CustomEntry CustomEntry;
        private BoxView AdditionalSpace;

        private void InitializeComponent()
        {
            Title = Translate("sdk.login");
            SetDynamicResource(BackgroundColorProperty, "ColorBg");

            var logo = new Image { Margin = new Thickness(0, 16), HorizontalOptions = LayoutOptions.Center, Source = "logo_app_header.png" };
            var logoTap = new TapGestureRecognizer { NumberOfTapsRequired = 5 };
            logoTap.SetBinding(TapGestureRecognizer.CommandProperty, Own(TapCommandBinding));
            logo.GestureRecognizers.Add(logoTap);

            AccessDataInfo = new Label { FontSize = 14 };
            AccessDataInfo.SetDynamicResource(Label.TextColorProperty, "ColorText");

            LoginEntry = new CustomEntry { Keyboard = Keyboard.Email, ReturnType = ReturnType.Next };
            LoginEntry.SetBinding(Entry.TextProperty, new Binding("Model.Login", BindingMode.TwoWay));
            LoginEntry.SetBinding(CustomEntry.TextChangedCommandProperty, Own(TextChangedCommandBinding));
            LoginEntry.Completed += LoginEntry_Completed;
            LoginEntry.Unfocused += LoginEntry_Unfocused;

            var passwordLabel = InputLabel("sdk.passwordInputHeader");
            passwordLabel.SetBinding(IsVisibleProperty, "Model.IsPasswordVisible");
            PasswordEntry = new CustomEntry { IsPassword = true, ReturnType = ReturnType.Next };
            PasswordEntry.SetBinding(IsVisibleProperty, "Model.IsPasswordVisible");
            PasswordEntry.SetBinding(Entry.TextProperty, new Binding("Model.Password", BindingMode.TwoWay));
            PasswordEntry.SetBinding(CustomEntry.TextChangedCommandProperty, Own(TextChangedCommandBinding));
            PasswordEntry.Completed += PasswordEntry_Completed;

            CustomEntry = new CustomEntry { ReturnType = ReturnType.Done };
            CustomEntry.SetBinding(IsVisibleProperty, "Model.IsCustomFieldVisible");
            CustomEntry.SetBinding(InputView.KeyboardProperty, Own(KeyboardCustomBinding));
            CustomEntry.SetBinding(Entry.TextProperty, Own(CustomFieldBinding));
            CustomEntry.SetBinding(CustomEntry.TextChangedCommandProperty, Own(TextChangedCommandBinding));
            CustomEntry.Completed += CustomEntry_Completed;

            var loginButton = new Button { Margin = new Thickness(0, 32, 0, 0), Text = Translate("sdk.login") };
            loginButton.SetDynamicResource(BackgroundColorProperty, "ColorTertiary");
            loginButton.SetDynamicResource(Button.TextColorProperty, "ColorTertiaryContrast");
            loginButton.SetBinding(Button.CommandProperty, Own(LoginCommandBinding));
            loginButton.SetBinding(IsEnabledProperty, Own(IsEnabledButtonLoginBinding));

            var forgetButton = LinkButton("sdk.forgotPassword", OpenForgetPasswordPageCommandBinding, IsVisibleForgetButtonBinding);
            var joinButton = LinkButton("sdk.registerButton", OpenJoinUsPageCommandBinding, IsVisibleJoinButtonBinding);

            AdditionalSpace = new BoxView { HeightRequest = 0, Color = Color.Transparent };

            var indicator = new ActivityIndicator { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, Own(IsEnabledIndicatorBinding));
            indicator.SetBinding(IsVisibleProperty, Own(IsVisibleIndicatorBinding));

            var stack = new StackLayout { Margin = new Thickness(24) };
            stack.Children.Add(logo);
            stack.Children.Add(AccessDataInfo);
            stack.Children.Add(InputLabel("sdk.loginInputLabel"));
            stack.Children.Add(LoginEntry);
            stack.Children.Add(passwordLabel);
            stack.Children.Add(PasswordEntry);
            stack.Children.Add(CustomEntry);
            stack.Children.Add(loginButton);
            stack.Children.Add(forgetButton);
            stack.Children.Add(joinButton);
            stack.Children.Add(AdditionalSpace);

            var grid = new Grid();
            grid.Children.Add(new ScrollView { Content = stack });
            grid.Children.Add(indicator);
            Content = grid;
        }

        /// <summary>A binding applies to one element only: each element gets its own copy of the page's binding.</summary>
        private static Binding Own(BindingBase binding) => new Binding(((Binding)binding).Path, binding.Mode);

        /// <summary>
        /// Resolves the translation outside XAML by calling the markup extension with no service
        /// provider; the as-cast yields null when the result is not a string.
        /// </summary>
        private static string Translate(string key) => new Translation { Key = key }.ProvideValue(null) as string;

        private static Label InputLabel(string key)
        {
            var label = new Label { Margin = new Thickness(0, 4), FontSize = 12, Text = Translate(key) };
            label.SetDynamicResource(Label.TextColorProperty, "ColorText");
            return label;
        }

        /// <summary>
        /// The command and visibility bindings are copied through Own, so they must be Binding
        /// instances or the cast there throws.
        /// </summary>
        private static Button LinkButton(string key, BindingBase command, BindingBase isVisible)
        {
            var button = new Button { BackgroundColor = Color.Transparent, Text = Translate(key) };
            button.SetDynamicResource(Button.TextColorProperty, "ColorText");
            button.SetBinding(Button.CommandProperty, Own(command));
            button.SetBinding(IsVisibleProperty, Own(isVisible));
            return button;
        }
    }
}
