/*
 * Code-behind for a password change page: it binds the page to a resolved controller, moves focus
 * from the old to the new password entry, and submits from the new password entry.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Controllers;
using System;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordChangeIosPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private readonly PasswordChangeController controller;
        private readonly IKeyboardService keyboardService;

        public PasswordChangeIosPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Password change screen";

            controller = this.GetDependency<PasswordChangeController>();
            keyboardService = this.GetDependency<IKeyboardService>();

            // Bindings in the page's XAML resolve against the controller.
            BindingContext = controller;
        }

        private void OldPasswordEntry_Completed(object sender, EventArgs e)
        {
            NewPasswordEntry.Focus();
        }

        private void NewPasswordEntry_Completed(object sender, EventArgs e)
        {
            // Submits only when the model reports the new password as valid and the command can
            // run; the keyboard is hidden before the command executes.
            if (controller.Model.IsNewPasswordValid && controller.SaveChangesCommand.CanExecute(null))
            {
                keyboardService.HideKeyboard();
                controller.SaveChangesCommand.Execute(null);
            }
        }
    }
}
