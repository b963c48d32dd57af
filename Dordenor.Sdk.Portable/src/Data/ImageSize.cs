/*
 * Holds an image's height and width as double values.
 */
namespace Dordenor.Sdk.Portable.Data
{
    public class ImageSize
    {
        public double Height { get; set; }

        public double Width { get; set; }
    }
}
