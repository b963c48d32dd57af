/*
 * Lists the names from the controller's options in a radio group and forwards the checked index to
 * the controller, which is also the binding context. The list is reloaded on each appearance, and
 * the handler is detached on dispose.
 */
using VellaTix.Sdk.XF.Controllers;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudioSelectPage : TalladexPopupPage
    {
        protected bool disposed;
        protected ITrackSelectController controller;

        public AudioSelectPage()
        {
            InitializeComponent();
            AnalyticsPageName = "Audio select screen";
            controller = GetDependency<AudioSelectController>();
            BindingContext = controller;
        }

        #region Handlers

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so the items reflect the current model each time.
            CreateContent();
        }

        #endregion

        #region Methods
        private void CreateContent()
        {
            AudioRadioGroup.ItemsSource = controller.Model.OptionsList.Select(s => s.Name).ToList();
            // Removing before adding keeps one subscription when the page appears repeatedly.
            AudioRadioGroup.CheckedChanged -= AudioRadioGroup_CheckedChanged;
            AudioRadioGroup.CheckedChanged += AudioRadioGroup_CheckedChanged;
        }

        private void AudioRadioGroup_CheckedChanged(object sender, int e)
        {
            HandleCheckedChanged(sender as Controls.CustomRadioButton, e);
        }

        private void HandleCheckedChanged(Controls.CustomRadioButton customRadioButton, int checkedIndex)
        {
            // The tap reaches the controller only when the sender is a CustomRadioButton whose Id
            // is not -1 and the index is not negative.
            if (customRadioButton is null || customRadioButton.Id == -1 || checkedIndex < 0)
            {
                return;
            }
            controller.HandleItemTap(checkedIndex);
        }

        protected override void Dispose(bool disposing)
        {
            // After the first call, repeated Dispose calls do nothing.
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                AudioRadioGroup.CheckedChanged -= AudioRadioGroup_CheckedChanged;
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
