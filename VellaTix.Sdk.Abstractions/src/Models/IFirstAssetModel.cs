/*
 * Pairs a settable first asset with a read-only navigation model.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IFirstAssetModel
    {
        AssetModel FirstAsset { get; set; }
        BelberelNavigationModel FirstAssetParameter { get; }
    }
}
