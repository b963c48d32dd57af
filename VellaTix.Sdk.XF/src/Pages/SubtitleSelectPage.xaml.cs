/*
 * Shows the controller's subtitle options as a radio group in a popup page and passes the checked
 * index back to the controller. The controller is resolved in the constructor and is also the
 * binding context. Each time the page appears, the list is rebuilt and the change handler is
 * attached again; the handler is detached on dispose.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controllers;
using System.Linq;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubtitleSelectPage : TalladexPopupPage
    {
        protected bool disposed;
        /// <summary>
        /// Declared as ITrackSelectController but assigned a SubtitleSelectController, whose
        /// Model.OptionsList supplies the items.
        /// </summary>
        protected ITrackSelectController controller;
        
        public SubtitleSelectPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Subtitle select screen";

            controller = this.GetDependency<SubtitleSelectController>();
            BindingContext = controller;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            CreateContent();
        }

        private void CreateContent()
        {
            // Items are option names in OptionsList order, so the checked index sent to
            // HandleItemTap is a position in this list.
            SubtitlesRadioGroup.ItemsSource = controller.Model.OptionsList.Select(s => s.Name).ToList();
            // Runs on every OnAppearing; the handler is removed before being added, so one tap
            // reaches HandleItemTap once.
            SubtitlesRadioGroup.CheckedChanged -= AudioRadioGroup_CheckedChanged;
            SubtitlesRadioGroup.CheckedChanged += AudioRadioGroup_CheckedChanged;
        }

        #region Events

        private void AudioRadioGroup_CheckedChanged(object sender, int e)
        {
            HandleCheckedChanged(sender as CustomRadioButton, e);
        }

        #endregion

        #region Methods

        private void HandleCheckedChanged(CustomRadioButton customRadioButton, int checkedIndex)
        {
            // Skips events whose sender is not a CustomRadioButton, whose button Id is -1, or
            // whose index is negative.
            if (customRadioButton == null || customRadioButton.Id == -1 || checkedIndex < 0)
            {
                return;
            }

            controller.HandleItemTap(checkedIndex);
        }

        #endregion

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the handler is detached and base.Dispose runs
            // only once.
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                SubtitlesRadioGroup.CheckedChanged -= AudioRadioGroup_CheckedChanged;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
