/*
 * A navigation model that adds a PIN-handled flag and a Copy returning the same interface.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IBelberelNavigationModel : INavigationModel
    {
        bool IsPinHandled { get; set; }
        IBelberelNavigationModel Copy();
    }
}
