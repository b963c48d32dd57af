/*
 * Cover image height and width, as doubles.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ICoverImageSizeModel
    {
        double CoverImageHeight { get; set; }
        double CoverImageWidth { get; set; }
    }
}
