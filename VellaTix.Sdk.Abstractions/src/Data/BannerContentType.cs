/*
 * Whether a banner holds an EPG asset (0) or a VOD asset (1).
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum BannerContentType
    {
        EpgAsset,
        VodAsset
    }
}
