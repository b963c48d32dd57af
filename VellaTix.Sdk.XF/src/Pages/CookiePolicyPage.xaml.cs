/*
 * Page that shows the cookie policy, hides the navigation bar each time it appears, and gives its
 * controller a callback that shows the bar again.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace VellaTix.Sdk.XF.Pages;

public partial class CookiePolicyPage : BaseContentPage
{
    public CookiePolicyPage()
    {
        var viewModel = GetDependency<CookiePolicyController>();

        viewModel.RestoreBarAction = () => NavigationPage.SetHasNavigationBar(this, true);

        // The binding context is set before InitializeComponent, so the XAML bindings resolve
        // against the controller when the page loads.
        BindingContext = viewModel;
        InitializeComponent();
        this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);

        AnalyticsPageName = "Cookie policy screen";
    }

    protected override void OnAppearing()
    {
        NavigationPage.SetHasNavigationBar(this, false);

        base.OnAppearing();
    }
}
