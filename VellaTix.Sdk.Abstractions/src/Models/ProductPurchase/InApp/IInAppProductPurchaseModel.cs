/*
 * An in-app purchase model that adds a read-only external product id.
 */
namespace VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp
{
    public interface IInAppProductPurchaseModel : IProductPurchaseModel
    {
        string ExternalProductId { get; }
    }
}
