namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Parameters of a navigation to an asset page.
    /// </summary>
    public class BelberelNavigationModel : IBelberelNavigationModel
    {
        public BelberelNavigationModel(string id)
        {
            Id = id;
        }

        public BelberelNavigationModel(string id, bool autoPlay) : this(id)
        {
            AutoPlay = autoPlay;
        }

        public string Id { get; set; }
        public bool AutoPlay { get; set; }
        public bool IsPinHandled { get; set; }

        public IBelberelNavigationModel Copy() => (BelberelNavigationModel)MemberwiseClone();
    }
}
