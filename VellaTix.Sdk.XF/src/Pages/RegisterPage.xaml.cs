/*
 * Registration page that binds to a RegisterController, downloads the agreements list the first
 * time it appears, and adds one platform-specific agreement view per entry. Each view's
 * checked-change event forwards to the controller's input-changed command. Completing the email
 * entry moves focus to the password entry, and completing the password either registers or hides
 * the keyboard. Dispose detaches the checkbox handlers the page attached.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Views;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class RegisterPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private double additionalBottomSpaceHeight = 0;

        private readonly RegisterController controller;
        private readonly IKeyboardService keyboardService;

        /// <summary>
        /// Set only after the agreements finish loading, so a failed load is retried on the next
        /// appearance, while a later appearance does not download and append a second set of views.
        /// </summary>
        private bool areAgreementsDisplayed = false;

        /// <summary>
        /// Makes repeated Dispose calls return early.
        /// </summary>
        private bool disposed;

        public RegisterPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Register screen";
            controller = this.GetDependency<RegisterController>();
            keyboardService = this.GetDependency<IKeyboardService>();
            BindingContext = controller;
            IconImageSource = GetFontImageSource("FontIconBook");
            // Lets the iOS page lay out edge to edge instead of being inset to the safe area.
            On<iOS>().SetUseSafeArea(false);
        }
        
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!areAgreementsDisplayed)
            {
                await AddAgreementsToViewAsync();
                areAgreementsDisplayed = true;
            }
        }

        private async Task AddAgreementsToViewAsync()
        {
            // Download agreements list
            await controller?.DownloadAgreementsListAsync();

            // Any platform other than Android gets the iOS view.
            foreach (var agreement in controller?.Model.AgreementsList)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    var agreementView = new AgreementAndroidView() { BindingContext = agreement };
                    agreementView.CheckBox.CheckedChanged += CheckBox_CheckedChanged;

                    AgreementsLayout.Children.Add(agreementView);
                }
                else
                {
                    var agreementView = new AgreementIosView() { BindingContext = agreement };
                    agreementView.CheckedChanged += CheckBox_CheckedChanged;                      

                    AgreementsLayout.Children.Add(agreementView);
                }
            }
        }

        /// <summary>
        /// The checked value is ignored, and the sender view is passed as the command parameter.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, bool e)
        {
            controller.InputChangedCommand.Execute(sender);
        }
                
        private void EmailEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                // Collapses the extra space on Android once the email entry loses focus.
                AdditionalSpace.HeightRequest = 0;
            }
        }

        private void EmailEntry_Completed(object sender, EventArgs e)
        {
            PasswordEntry.Focus();
        }

        private void PasswordEntry_Completed(object sender, EventArgs e)
        {             
            // Registers only when the model flag and the command's CanExecute both allow it.
            if (controller.Model.IsRegisterButtonEnabled && controller.RegisterCommand.CanExecute(null))
            {
                controller.RegisterCommand.Execute(null);
            }
            else
            {
                keyboardService.HideKeyboard();
            }              
        }

        protected override void Dispose(bool disposing)
        {
            if (this.disposed == true)
                return;

            this.disposed = true;

            if (disposing == true)
            {
                // Matches each child by view type to remove the same handler that was attached;
                // other children are skipped.
                foreach (View agreementView in AgreementsLayout.Children)
                {
                    if (agreementView is AgreementAndroidView andView)
                    {
                        andView.CheckBox.CheckedChanged -= CheckBox_CheckedChanged;
                    }
                    else if (agreementView is AgreementIosView iosView)
                    {
                        iosView.CheckedChanged -= CheckBox_CheckedChanged;
                    }
                }
            }

            base.Dispose(disposing);
        }
    }
}
