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
        SetAsRootPage,
        // The newer name.
        WithinNavigation = ContentView
    }
}
