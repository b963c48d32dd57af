/*
 * Code-behind for a login form whose bindings point at a LoginController obtained through
 * GetDependency. Each entry's Completed handler moves focus to the next visible field: login, then
 * password, then custom. When no visible field follows, the handler runs the controller's
 * LoginCommand if it can execute, and otherwise hides the keyboard through IKeyboardService.
 */
using System;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using Grid = Xamarin.Forms.Grid;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LoginPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private double additionalBottomSpaceHeight;
        private readonly LoginController controller;
        private readonly IKeyboardService keyboardService;

        public LoginPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Login screen";

            // Both dependencies are resolved before BindingContext is set, so the XAML bindings
            // and the handlers below see the controller.
            controller = this.GetDependency<LoginController>();
            keyboardService = this.GetDependency<IKeyboardService>();

            BindingContext = controller;

            // The text is read after InitializeComponent, so the info label is hidden whenever its
            // text is null or empty.
            AccessDataInfo.IsVisible = !string.IsNullOrEmpty(AccessDataInfo.Text);
            IconImageSource = GetFontImageSource("FontIconPerson");

            On<iOS>().SetUseSafeArea(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The controller is forwarded the appearing event only when it was resolved.
            controller?.OnAppearing();
        }

        private void LoginEntry_Unfocused(object sender, FocusEventArgs e)
        {
            // Only Android collapses the extra space to zero when the login entry loses focus;
            // other platforms keep its height.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                AdditionalSpace.HeightRequest = 0;
            }
        }

        private void LoginEntry_Completed(object sender, EventArgs e)
        {
            // For example, with the password hidden and the custom field visible, focus skips
            // straight to CustomEntry.
            if (controller.Model.IsPasswordVisible)
            {
                PasswordEntry.Focus();
            }
            else if (controller.Model.IsCustomFieldVisible)
            {
                CustomEntry.Focus();
            }
            else if (controller.LoginCommand.CanExecute(null))
            {
                controller.LoginCommand.Execute(null);
            }
            else
            {
                keyboardService.HideKeyboard();
            }
        }

        private void PasswordEntry_Completed(object sender, EventArgs e)
        {
            if (controller.Model.IsCustomFieldVisible)
            {
                CustomEntry.Focus();
            }
            else if (controller.LoginCommand.CanExecute(null))
            {
                controller.LoginCommand.Execute(null);
            }
            else
            {
                keyboardService.HideKeyboard();
            }
        }

        private void CustomEntry_Completed(object sender, EventArgs e)
        {
            // As the last field, it either submits or dismisses the keyboard.
            if (controller.LoginCommand.CanExecute(null))
            {
                controller.LoginCommand.Execute(null);
            }
            else
            {
                keyboardService.HideKeyboard();
            }
        }
    }
}
