namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Parameters of a navigation to the page of an asset, by its id.
    /// </summary>
    public class NavigationModel : BelberelNavigationModel
    {
        public NavigationModel(string id) : base(id)
        {
        }
    }
}
