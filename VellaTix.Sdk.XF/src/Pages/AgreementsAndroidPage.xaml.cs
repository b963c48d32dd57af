/*
 * Shows the Android agreements page, bound to a controller that is told whether the page was
 * opened from settings; the hardware back button only works in that case.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgreementsAndroidPage : BaseContentPage
    {
        private readonly AgreementsController agreementsController;
        private readonly bool navigatedFromSettings;

        public AgreementsAndroidPage(bool navigatedFromSettings = false)
        {
            this.navigatedFromSettings = navigatedFromSettings;
            agreementsController = GetDependency<AgreementsController>();
            // The controller gets the flag before it becomes the binding context, so the bindings
            // set up by InitializeComponent read an already configured controller.
            agreementsController.SetParameter(navigatedFromSettings);
            BindingContext = agreementsController;

            InitializeComponent();

            AnalyticsPageName = "Agreements screen";
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true cancels back navigation, so when not opened from settings the back
            // press is swallowed.
            return !navigatedFromSettings || base.OnBackButtonPressed();
        }
    }
}
