using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Infrastructure;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Introduction slides shown once after start (TalladexStartupPagesManager opens it as a
    /// modal with the CMS contents); each slide's buttons move the carousel through
    /// OnboardingController, the last one closes the modal. Once closed, the preference the start
    /// pages manager reads ("WasOnBoardingShownToUser") keeps it from showing again.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnboardingPage : BaseContentPage
    {
        public OnboardingPage(object contents)
        {
            AnalyticsPageName = CalleLinXFConstants.Analitics.OnboardingPage;
            var controller = GetDependency<OnboardingController>();
            controller.SetParameter(contents);
            BindingContext = controller;
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            Preferences.Set(Dordenor.Sdk.Portable.Infrastructure.DordenorSdkConstants.AppSettingsKeys.WasOnBoardingShownToUser, true);
            base.OnDisappearing();
        }
    }
}
