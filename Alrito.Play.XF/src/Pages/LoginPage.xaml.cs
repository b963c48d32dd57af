/*
 * Login screen behind its XAML: binds the view to a LoginController resolved from dependencies and
 * sets a tab icon per platform. Pressing return moves focus through the login, password and custom
 * fields, skipping hidden ones. At the last visible field it runs the login command if it can
 * execute, or else hides the keyboard. On Android, focusing the login entry grows a spacer below
 * the form and unfocusing shrinks it to zero.
 */
using System;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using Device = Xamarin.Forms.Device;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace Alrito.Play.XF.Pages
{
    public partial class LoginPage : BaseContentPage
    {
        private readonly LoginController controller;

        /// <summary>
        /// Spacer height, computed on the first Android focus and reused afterwards; zero means it
        /// has not been computed yet.
        /// </summary>
        private double additionalBottomSpaceHeight;
        private readonly IKeyboardService keyboardService;

        public LoginPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Login screen";

            controller = GetDependency<LoginController>();
            keyboardService = GetDependency<IKeyboardService>();

            BindingContext = controller;
            // The info label shows only when its text is neither null nor empty.
            AccessDataInfo.IsVisible = !string.IsNullOrEmpty(AccessDataInfo.Text);
            var container = GetDependency<IConfigurationContainer<TalladexSdkConfiguration>>();

            // iOS always gets an icon; Android gets one only when the bottom navigation bar flag
            // is on; otherwise no icon is set.
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                IconImageSource = "my_zone.png";
            }
            else if (container.Configuration.AndroidBottomNavigationBarEnabled &&
                     Device.RuntimePlatform == Device.Android)
            {
                IconImageSource = "baseline_person_white_24.png";
            }

            On<iOS>().SetUseSafeArea(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            controller?.OnAppearing();
        }

        private void LoginEntry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                if (additionalBottomSpaceHeight == 0)
                {
                    // Page height minus stack height plus half the page height, e.g. 800 - 500 +
                    // 400 = 700. It is cached, so later size changes don't update it.
                    additionalBottomSpaceHeight = Height - Stack.Height + Height / 2;
                }

                AdditionalSpace.HeightRequest = additionalBottomSpaceHeight;
            }
        }

        private void LoginEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                AdditionalSpace.HeightRequest = 0;
            }
        }

        private void LoginEntry_Completed(object sender, EventArgs e)
        {
            // Focus goes to the password field first, then the custom field, and only then to
            // login.
            if (controller.Model.IsPasswordVisible)
            {
                PasswordEntry.Focus();
                return;
            }

            if (controller.Model.IsCustomFieldVisible)
            {
                CustomEntry.Focus();
                return;
            }

            if (controller.LoginCommand.CanExecute(null))
            {
                controller.LoginCommand.Execute(null);
                return;
            }

            // Login can't run, so the keyboard is dismissed instead.
            keyboardService.HideKeyboard();
        }

        private void PasswordEntry_Completed(object sender, EventArgs e)
        {
            // Same chain as the login entry, starting after the password field.
            if (controller.Model.IsCustomFieldVisible)
            {
                CustomEntry.Focus();
                return;
            }

            if (controller.LoginCommand.CanExecute(null))
            {
                controller.LoginCommand.Execute(null);
                return;
            }

            keyboardService.HideKeyboard();
        }

        private void CustomEntry_Completed(object sender, EventArgs e)
        {
            if (controller.LoginCommand.CanExecute(null))
            {
                controller.LoginCommand.Execute(null);
                return;
            }

            keyboardService.HideKeyboard();
        }
    }
}
