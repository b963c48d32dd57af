using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Abstractions.Models.PageParameters
{
    /// <summary>
    /// What a VOD list page shows: a collection or category, its title and tile layout, and
    /// whether only purchased VODs (of a product type) are listed.
    /// </summary>
    public class VodsPageParameters : BaseViewParameters
    {
        public VodsPageParameters()
        {
        }

        public VodsPageParameters(string viewKey) : base(viewKey)
        {
        }

        public VodsPageParameters(string viewKey, AlgorithmParameters algorithmParameters) : base(viewKey)
        {
            CategoryCodename = algorithmParameters?.CategoryCodename;
            CollectionCodename = algorithmParameters?.CollectionCodename;
        }

        public string Title { get; set; }

        public string CategoryCodename { get; set; }

        public string CollectionCodename { get; set; }

        public string LayoutKind { get; set; }

        public ProductType? ProductType { get; set; }

        public bool? ShowPurchasedVods { get; set; }

        public string ProductCodename { get; set; }

        public MoviesInCollectionOrderType? OrderType { get; set; }

        /// <summary>Takes over every value the given parameters set (the category and collection together); the others stay.</summary>
        public void MergeParameters(VodsPageParameters parameters)
        {
            if (parameters == null)
                return;
            if (!string.IsNullOrWhiteSpace(parameters.Title)) Title = parameters.Title;
            // What the page lists (a category, a collection or both) is taken over as one: a category page
            // opened over a collection tab's definition lists the category, not its part in that collection.
            if (!string.IsNullOrWhiteSpace(parameters.CategoryCodename) || !string.IsNullOrWhiteSpace(parameters.CollectionCodename))
                (CategoryCodename, CollectionCodename) = (parameters.CategoryCodename, parameters.CollectionCodename);
            if (!string.IsNullOrWhiteSpace(parameters.LayoutKind)) LayoutKind = parameters.LayoutKind;
            ProductType = parameters.ProductType ?? ProductType;
            ShowPurchasedVods = parameters.ShowPurchasedVods ?? ShowPurchasedVods;
            if (!string.IsNullOrWhiteSpace(parameters.ProductCodename)) ProductCodename = parameters.ProductCodename;
            OrderType = parameters.OrderType ?? OrderType;
        }
    }
}
