/*
 * Describes one image matrix item: a URL, an integer interval, X and Y counts, and a height and
 * width.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    public class ImageMatrixItemResult
    {
        public string Url { get; set; }
        public int Interval { get; set; }

        public int XCount { get; set; }

        public int YCount { get; set; }

        public int Height { get; set; }
        public int Width { get; set; }
    }
}
