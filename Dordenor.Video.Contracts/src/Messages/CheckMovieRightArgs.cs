/*
 * Request for checking a user's right to a movie, given by token value, movie codename and
 * platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckMovieRightArgs : IPlatformArgs
    {
        public string TokenValue { get; set; }

        public string MovieCodename { get; set; }

        public string PlatformCodename { get; set; }

    }
}
