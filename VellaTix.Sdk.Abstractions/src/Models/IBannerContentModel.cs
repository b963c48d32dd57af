/*
 * Banner content as a base tile with a settable title.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IBannerContentModel : IBaseTileModel
    {
        string Title { get; set; }
    }
}
