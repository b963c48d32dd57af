/*
 * Lets the user change a password: the constructor resolves a PasswordChangeController and a
 * keyboard service and binds the page to the controller. Completing the old-password entry moves
 * focus to the new-password entry, with a separate pair of entries and handlers for Android and
 * iOS. Completing the new-password entry on either platform leads to SavePassword, which runs the
 * controller's save command.
 */
using System;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Page for password changing.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordChangePage : BaseContentPage, IRemoveCastFromNavigation
    {
        #region Fields

        private readonly PasswordChangeController controller;
        private readonly Dordenor.Sdk.Abstractions.Services.IKeyboardService keyboardService;

        #endregion

        #region Construction And Disposing

        /// <summary>
        /// Constructor.
        /// </summary>
        public PasswordChangePage()
        {
            InitializeComponent();
            AnalyticsPageName = "Password change screen";
            controller = GetDependency<PasswordChangeController>();
            keyboardService = GetDependency<Dordenor.Sdk.Abstractions.Services.IKeyboardService>();
            // Set after the controller is resolved, so bindings declared in the page's markup
            // evaluate against it.
            BindingContext = controller;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            SaveChangesButton.Behaviors.Clear();
            base.Dispose();
        }

        #endregion

        #region EventHandlers
        void OldPasswordEntryAndroid_Completed(object sender, EventArgs e)
        {
            NewPasswordEntryAndroid.Focus();
        }

        void NewPasswordEntryAndroid_Completed(object sender, EventArgs e)
        {
           SavePassword();
        }

        void OldPasswordEntryIos_Completed(object sender, EventArgs e)
        {
            NewPasswordEntryIos.Focus();
        }

        void NewPasswordEntryIos_Completed(object sender, EventArgs e)
        {
            SavePassword();
        }

        void SavePassword()
        {
            // If either the model's validity flag or the command's CanExecute is false, completing
            // the entry does nothing and the keyboard stays open.
            if (controller.Model.IsNewPasswordValid && controller.SaveChangesCommand.CanExecute(null))
            {
                keyboardService.HideKeyboard();
                controller.SaveChangesCommand.Execute(null);
            }
        }
        #endregion
    }
}
