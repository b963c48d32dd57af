/*
 * Code-behind for the registration page. The constructor binds the page to a RegisterController,
 * sets Facebook login permissions from a setting, fills the member radio group and picks a
 * platform tab icon. On first appearance it downloads the agreements through the controller and
 * adds one platform-specific view per agreement, sending each checkbox change to the controller's
 * InputChangedCommand. Completed handlers move focus from email to password to the member fields,
 * and the last field either runs RegisterCommand or hides the keyboard. Dispose detaches the
 * agreement handlers once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using Autofac;
using Alrito.Play.XF.Controllers;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable;
using Dordenor.Sdk.XF;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Alrito.Play.XF.Pages
{
    /// <summary>
    /// Represents the <see cref="ContentPage"/> which provides the user registration.
    /// </summary>
    /// <seealso cref="RegisterController" />
    public partial class RegisterPage : BaseContentPage, INotifyPropertyChanged
    {
        #region -- Fields --

        /// <summary>
        /// Android bottom spacer height, worked out on the first email focus and then reused; zero
        /// means it has not been computed yet.
        /// </summary>
        private double additionalBottomSpaceHeight;
        /// <summary>
        /// Set only after the download and view building finish, so later appearances do not add
        /// the agreement views again.
        /// </summary>
        private bool areAgreementsDisplayed;
        /// <summary>
        /// Makes Dispose run its unsubscribing and base call only once.
        /// </summary>
        private bool disposed;
        private readonly RegisterController controller;
        private readonly IKeyboardService keyboardService;
        private readonly ISettingsManager settingsManager;

        #endregion

        #region -- Constructors --

        public RegisterPage()
        {
            InitializeComponent();
            ApplyBindings();
            AnalyticsPageName = "Registration screen";
            controller = GetDependency<RegisterController>();
            keyboardService = GetDependency<IKeyboardService>();
            settingsManager = GetDependency<ISettingsManager>();
            BindingContext = controller;
            // Must come after settingsManager is assigned on the line above, because it reads the
            // scope setting through it.
            SetFacebookPermissions();
            // Only the option names are shown, so a checked index points to the same position in
            // IsMemberOptionsList when passed to HandleItemTap.
            IsMemberRadioGroup.ItemsSource = controller.Model.IsMemberOptionsList.Select(x => x.Name);

            var configuration = GetDependency<IConfigurationContainer<TalladexSdkConfiguration>>();
            // iOS always gets the icon, Android only when bottom navigation is enabled, and any
            // other case keeps the default icon.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                IconImageSource = "my_zone.png";
            }
            else if (configuration.Configuration.AndroidBottomNavigationBarEnabled &&
                     Device.RuntimePlatform == Device.Android)
            {
                IconImageSource = "baseline_person_white_24.png";
            }

            // Turns off the iOS safe-area inset for this page's layout.
            On<iOS>().SetUseSafeArea(false);
        }

        #endregion

        #region -- Overrides --

        /// <inheritdoc />
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!areAgreementsDisplayed)
            {
                await AddAgreementsToViewAsync();
                areAgreementsDisplayed = true;
            }
        }

        #endregion

        #region -- Private helpers --

        /// <summary>
        /// Sets the facebook permissions.
        /// </summary>
        protected void SetFacebookPermissions()
        {
            // The default "public_profile,email" gives ["public_profile", "email"], and trimming
            // turns "a, b" into ["a", "b"].
            IEnumerable<string> scopeElements = settingsManager.GetSetting(
                    "Authentication.External.FacebookGraphUrlScopeElement", "public_profile,email")
                .Split(',').Select(s => s.Trim());
            // Permissions are assigned only when the layout has produced the button.
            if (FacebookLoginButton != null)
            {
                FacebookLoginButton.Permissions = scopeElements.ToArray();
            }
        }

        private async Task AddAgreementsToViewAsync()
        {
            await controller?.DownloadAgreementsListAsync();

            // Each view is bound to its own agreement. The Android view raises the event from its
            // inner CheckBox, and the iOS view raises it itself.
            foreach (var agreement in controller?.Model.AgreementsList)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    var agreementView = new AgreementAndroidView { BindingContext = agreement };
                    agreementView.CheckBox.CheckedChanged += CheckBox_CheckedChanged;
                    AgreementsLayout.Children.Add(agreementView);
                }
                else
                {
                    var agreementView = new AgreementIosView { BindingContext = agreement };
                    agreementView.CheckedChanged += CheckBox_CheckedChanged;
                    AgreementsLayout.Children.Add(agreementView);
                }
            }
        }

        private void CheckBox_CheckedChanged(object sender, bool e)
        {
            // Passes the sender, the checkbox or the iOS view, as the command parameter, so the
            // controller can re-evaluate the form's input.
            controller.InputChangedCommand.Execute(sender);
        }

        #endregion

        #region -- UI events handlers --

        private void EmailEntry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // Only an exact zero means not computed, so the value is set once and kept even if
                // the layout changes later.
                if (Math.Abs(additionalBottomSpaceHeight) <= 0)
                {
                    // For example, Height 800 and Stack.Height 600 give 800 - 600 + 400 = 600 of
                    // extra space below the form.
                    additionalBottomSpaceHeight = Height - Stack.Height + Height / 2;
                }

                AdditionalSpace.HeightRequest = additionalBottomSpaceHeight;
            }
        }

        private void EmailEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // Collapses the spacer that EmailEntry_Focused opened.
                AdditionalSpace.HeightRequest = 0;
            }
        }

        private void EmailEntry_Completed(object sender, EventArgs e)
        {
            PasswordEntry.Focus();
        }

        private void PasswordEntry_Completed(object sender, EventArgs e)
        {
            // When the member section is hidden, the focus chain ends at the password field.
            if (controller.Model.IsMemberSectionVisible)
            {
                MemberNumberEntry.Focus();
            }
        }

        private void MemberNumberEntry_Completed(object sender, EventArgs e)
        {
            if (controller.Model.IsMemberSectionVisible)
            {
                MemberIDEntry.Focus();
            }
        }

        private void MemberIDEntry_Completed(object sender, EventArgs e)
        {
            // Registers only when the model flag and the command's CanExecute both allow it;
            // otherwise it just dismisses the keyboard.
            if (controller.Model.IsRegisterButtonEnabled && controller.RegisterCommand.CanExecute(null))
            {
                controller.RegisterCommand.Execute(null);
            }
            else
            {
                keyboardService.HideKeyboard();
            }
        }

        private void IsMemberRadioGroup_OnCheckedChanged(object sender, int e)
        {
            HandleCheckedChanged(sender as CustomRadioButton, e);
        }

        private void HandleCheckedChanged(CustomRadioButton radioButton, int checkedIndex)
        {
            // Ignores senders that are not CustomRadioButton, an Id of -1 and negative indexes
            // such as "no selection".
            if (radioButton == null || radioButton.Id == -1 || checkedIndex < 0)
            {
                return;
            }

            controller.HandleItemTap(checkedIndex);
        }

        #endregion

        #region -- IDisposable support --

        /// <summary>
        /// Releases all resources used by the current instance of the <see cref="RegisterPage"/> class.
        /// </summary>
        public override void Dispose()
        {
            if (disposed)
            {
                return;
            }

            // Mirrors the two subscription kinds in AddAgreementsToViewAsync; any other child type
            // is skipped.
            foreach (var child in AgreementsLayout.Children)
            {
                switch (child)
                {
                    case AgreementAndroidView a1:
                        a1.CheckBox.CheckedChanged -= CheckBox_CheckedChanged;
                        break;
                    case AgreementIosView i1:
                        i1.CheckedChanged -= CheckBox_CheckedChanged;
                        break;
                }
            }

            // Set before the base call, so a second Dispose returns early even though the children
            // are unchanged.
            disposed = true;
            base.Dispose();
        }

        #endregion
    }
}
