/*
 * Sets up the continue-watching screen by loading its XAML layout, naming it for analytics,
 * binding it to a resolved controller and disabling iOS safe-area padding.
 */
using System.Diagnostics.CodeAnalysis;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class ContinueWatchingPage : BaseContentPage
  {
    public ContinueWatchingPage()
    {
      InitializeComponent();
      AnalyticsPageName = "Continue contents screen";
      BindingContext = GetDependency<ContinueWatchingController>();
      // With safe-area padding off, iOS lets page content extend under the status bar and home
      // indicator.
      On<iOS>().SetUseSafeArea(false);
    }
  }
}
