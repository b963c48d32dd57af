/*
 * A pin change screen whose bindings and commands come from a PinChangeController set as its
 * binding context. Completing the old pin entry moves focus to the new one, and completing the new
 * one triggers the save.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PinChangeIosPage : BaseContentPage, IRemoveCastFromNavigation
    {
        readonly IKeyboardService keyboardService;
        readonly PinChangeController controller;

        public PinChangeIosPage()
        {
            InitializeComponent();
            AnalyticsPageName = "Pin change screen";

            keyboardService = this.GetDependency<IKeyboardService>();
            controller = this.GetDependency<PinChangeController>();

            BindingContext = controller;
        }

        void OldPinEntry_Completed(object sender, System.EventArgs e)
        {
            NewPinEntry.Focus();
        }

        void NewPinEntry_Completed(object sender, System.EventArgs e)
        {
            // If the new pin is invalid or the command can't run, this returns early, so the
            // keyboard stays open for more typing.
            if (!controller.Model.IsNewPinValid || !controller.SaveChangesCommand.CanExecute(null)) return;

            keyboardService.HideKeyboard();
            controller.SaveChangesCommand.Execute(null);
        }
    }
}
