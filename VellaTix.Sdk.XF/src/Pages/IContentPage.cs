/*
 * Page metadata: a modal flag, an analytics name and page actions.
 */
namespace VellaTix.Sdk.XF.Pages
{
    public interface IContentPage
    {
        bool IsModal { get; set; }
        string AnalyticsPageName { get; set; }
        ContentPageActions PageActions { get; set; }
    }
}
