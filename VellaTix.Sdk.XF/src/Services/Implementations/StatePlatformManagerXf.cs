using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Passes the app's sleep and resume on to the page being shown, so its controller stops and
    /// restarts what it runs as when the page disappears and appears.
    /// </summary>
    public class StatePlatformManagerXf : VellaTix.Sdk.Abstractions.Services.IStatePlatformManager, Dordenor.Sdk.Abstractions.Services.IStatePlatformManager
    {
        private readonly IPageTrackerService pageTrackerService;

        public StatePlatformManagerXf(IPageTrackerService pageTrackerService)
        {
            this.pageTrackerService = pageTrackerService;
        }

        public async void OnSleep()
        {
            if (pageTrackerService.CurrentPage is IContentPage page && page.PageActions != null)
            {
                await page.PageActions.OnDisappearingAsync(true);
            }
        }

        public async void OnResume()
        {
            if (pageTrackerService.CurrentPage is IContentPage page && page.PageActions != null)
            {
                await page.PageActions.OnAppearingAsync();
            }
        }
    }
}
