namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Parameters of a navigation to the page of an asset, by its id.
    /// </summary>
    public class NavigationModel : BaseModel, INavigationModel
    {
        public NavigationModel(string id)
        {
            Id = id;
        }

        public NavigationModel(string id, bool autoPlay) : this(id)
        {
            AutoPlay = autoPlay;
        }

        public string Id { get; set; }
        public bool AutoPlay { get; set; }
    }
}
