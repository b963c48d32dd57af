namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Pairs a settable second asset with a read-only navigation model.
    /// </summary>
    public interface ISecondAssetModel
    {
        AssetModel SecondAsset { get; set; }
        BelberelNavigationModel SecondAssetParameter { get; }
    }
}
