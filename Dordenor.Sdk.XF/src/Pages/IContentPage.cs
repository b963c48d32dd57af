/*
 * Page contract: modal flag, analytics name, page actions and active state.
 */
namespace Dordenor.Sdk.XF.Pages
{
    public interface IContentPage
    {
        bool IsModal { get; set; }

        string AnalyticsPageName { get; set; }

        ContentPageActions PageActions { get; set; }

        bool IsActive { get; set; }
    }
}
