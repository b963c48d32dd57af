using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Image matrix item result
    /// </summary>
    public class ImageMatrixItemResult : EmbeddedObject
    {
        /// <summary>
        /// Image url
        /// </summary>
        [PreserveAttribute]
        public string Url { get; set; }

        /// <summary>
        /// Image interval
        /// </summary>
        [PreserveAttribute]
        public int Interval { get; set; }

        /// <summary>
        /// Image x count
        /// </summary>
        [PreserveAttribute]
        public int XCount { get; set; }

        /// <summary>
        /// Image y count
        /// </summary>
        [PreserveAttribute]
        public int YCount { get; set; }

        /// <summary>
        /// Image height
        /// </summary>
        [PreserveAttribute]
        public int Height { get; set; }

        /// <summary>
        /// Image width
        /// </summary>
        [PreserveAttribute]
        public int Width { get; set; }
    }
}
