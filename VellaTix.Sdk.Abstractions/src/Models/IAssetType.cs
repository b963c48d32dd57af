/*
 * Lets a model carry a settable AssetType, which several tile interfaces share.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAssetType
    {
        AssetType AssetType { get; set; }
    }
}
