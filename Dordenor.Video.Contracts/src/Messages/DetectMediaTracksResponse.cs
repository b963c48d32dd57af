/*
 * Counts of media track detections that succeeded versus those that failed.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class DetectMediaTracksResponse : ServiceResponse
    {
        public int CorrectDetectedCount { get; set; }

        public int ErrorDetectedCount { get; set; }
    }
}
