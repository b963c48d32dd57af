/*
 * Provides the page for changing a PIN, with its bindings resolved against a PinChangeController
 * taken from the dependency lookup. Separate Android and iOS entry pairs are wired to the same
 * flow: completing the old-PIN entry moves focus to the new-PIN entry, and completing the new-PIN
 * entry tries to save. Saving goes through the controller's command and is not called directly.
 */
using System;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{   
    /// <summary>
    /// Логика взаимодействия для PinChangePage.xaml
    /// </summary>    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PinChangePage : BaseContentPage, IRemoveCastFromNavigation
    {
        readonly IKeyboardService keyboardService;

        private readonly PinChangeController controller;

        public PinChangePage()
        {
            InitializeComponent();

            AnalyticsPageName = "Pin change screen";

            keyboardService = GetDependency<IKeyboardService>();
            controller = GetDependency<PinChangeController>();

            // XAML bindings on this page resolve against the controller, so the model and
            // SaveChangesCommand used in SavePin are the same ones the controls see.
            BindingContext = controller;
        }

        public override void Dispose()
        {
            // The save button's behaviors are cleared before the base page's own disposal runs.
            SaveChangesButton.Behaviors.Clear();
            base.Dispose();
        }


        private void OldPinEntryAndroid_Completed(object sender, EventArgs e)
        {
            NewPinEntryAndroid.Focus();
        }


        private void OldPinEntryIos_Completed(object sender, EventArgs e)
        {
            NewPinEntryIos.Focus();
        }


        private void NewPinEntryAndroid_Completed(object sender, EventArgs e)
        {
            SavePin();
        }


        private void NewPinEntryIos_Completed(object sender, EventArgs e)
        {
            SavePin();
        }


        private void SavePin()
        {
            // Both the model's validity flag and the command's CanExecute must be true; otherwise
            // completing the entry does nothing and the keyboard stays open.
            if (controller.Model.IsNewPinValid && controller.SaveChangesCommand.CanExecute(null))
            {
                // The keyboard is hidden before the command runs.
                keyboardService.HideKeyboard();
                controller.SaveChangesCommand.Execute(null);
            }
        }
    }
}
