/*
 * Whether search shows a single collection view.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ICollectionTypeOnSearch
    {
        bool IsSingleCollectionView { get; set; }
    }
}
