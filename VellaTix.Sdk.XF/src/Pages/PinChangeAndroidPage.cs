/*
 * Drives a PIN-change form: finishing the old-PIN entry moves focus to the new-PIN entry, and
 * finishing that entry saves through the controller the page binds to.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Represents the pin change page control for the <see cref="PlatformId.Android"/> platform.
    /// </summary>
    public partial class PinChangeAndroidPage : BaseContentPage, IRemoveCastFromNavigation
    {

        #region Fields

        private readonly Abstractions.Services.IKeyboardService keyboardService;
        private readonly PinChangeController controller;

        #endregion


        #region Constructors

        public PinChangeAndroidPage()
        {
            InitializeComponent();
            AnalyticsPageName = "Pin change screen";
            this.keyboardService = GetDependency<Abstractions.Services.IKeyboardService>();
            // The controller is also the binding context, so the form's bindings read from it.
            this.controller = GetDependency<PinChangeController>();
            this.BindingContext = this.controller;
        }

        #endregion


        #region Methods

        private void OldPinEntry_Completed(object sender, EventArgs e)
        {
            this.NewPinEntry.Focus();
        }

        private void NewPinEntry_Completed(object sender, EventArgs e)
        {
            // The save runs only when the new PIN is valid and the command can run; otherwise
            // finishing the entry does nothing and the keyboard stays open.
            if (this.controller.Model.IsNewPinValid && this.controller.SaveChangesCommand.CanExecute(null))
            {
                // The keyboard is hidden before the save starts.
                this.keyboardService.HideKeyboard();
                this.controller.SaveChangesCommand.Execute(null);
            }
        }

        #endregion

    }
}
