namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Parameters of a navigation to an asset page, with the PIN state.
    /// </summary>
    public class BelberelNavigationModel : NavigationModel, IBelberelNavigationModel
    {
        public BelberelNavigationModel(string id) : base(id)
        {
        }

        public BelberelNavigationModel(string id, bool autoPlay) : base(id, autoPlay)
        {
        }

        /// <summary>
        /// Copies the base state; subclasses copy their own fields after it.
        /// </summary>
        public BelberelNavigationModel(BelberelNavigationModel model) : this(model.Id, model.AutoPlay)
        {
            IsPinHandled = model.IsPinHandled;
        }

        public bool IsPinHandled { get; set; }

        public virtual IBelberelNavigationModel Copy() => new BelberelNavigationModel(this);
    }
}
