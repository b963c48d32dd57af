/*
 * Code-behind for a password change page that binds itself to a resolved controller and links the
 * two password entries' Completed events. Finishing the old password moves focus to the new one.
 * Finishing the new one hides the keyboard and runs the save command, but only when the model
 * marks the new password valid and the command can execute.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PasswordChangeAndroidPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private readonly PasswordChangeController controller;

        private readonly IKeyboardService keyboardService;

        public PasswordChangeAndroidPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Password change screen";

            controller = this.GetDependency<PasswordChangeController>();
            keyboardService = this.GetDependency<IKeyboardService>();

            // The XAML bindings resolve against the controller, so its Model and
            // SaveChangesCommand drive what the page shows and does.
            BindingContext = controller;
        }

        private void OldPasswordEntry_Completed(object sender, EventArgs e)
        {
            NewPasswordEntry.Focus();
        }

        private void NewPasswordEntry_Completed(object sender, EventArgs e)
        {
            if (controller.Model.IsNewPasswordValid == true)
            {
                if (controller.SaveChangesCommand.CanExecute(null) == true)
                {
                    keyboardService.HideKeyboard();
                    controller.SaveChangesCommand.Execute(null);
                }
            }
        }
    }
}
