/*
 * Builds the page's XAML-defined content, then hides the navigation bar when the page is shown
 * inside a NavigationPage.
 */
using VellaTix.Sdk.XF.Abstractions.Navigations;
using VellaTix.Sdk.XF.Abstractions.ViewModels;
using Dordenor.Modules.Mobile.Bpm;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PlaybackLimitChangeIosPage
    {
        public PlaybackLimitChangeIosPage()
        {
            InitializeComponent();

            // Without this, a NavigationPage host would show its bar above this page.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
