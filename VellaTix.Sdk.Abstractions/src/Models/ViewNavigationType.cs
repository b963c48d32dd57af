namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// How a view is presented.
    /// </summary>
    public enum ViewNavigationType
    {
        ContentView,
        Modal,
        Popup,
        // The name the context menu's navigation gives it (TabbedPageManager): pushed within the
        // navigation, as the More page does.
        SetAsRootPage = ContentView,
        // The newer name.
        WithinNavigation = ContentView
    }
}
