/*
 * Builds a page whose description text comes from a localized string template, filled with the app
 * name taken from the app settings.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms.Xaml;

namespace Alrito.Play.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlritoIsRootedPage : BaseContentPage
    {
        public AlritoIsRootedPage()
        {
            // Must run first, because it creates DescriptionText from the XAML before the
            // constructor sets its text.
            InitializeComponent();

            var appSettings = GetDependency<AppSettings>();
            var stringsService = GetDependency<IStringsService>();
            DescriptionText.Text = stringsService.Format("sdk.isRootedDescription", new { appSettings.AppName });
        }
    }
}
