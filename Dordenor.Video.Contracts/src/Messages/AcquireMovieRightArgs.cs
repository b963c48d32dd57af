/*
 * Request to grant a movie right, optionally tied to a transaction item; implements only
 * IPlatformArgs.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class AcquireMovieRightArgs : IPlatformArgs
    {
        public string TokenValue { get; set; }
        public string MovieCodename { get; set; }
        public string PlatformCodename { get; set; }
        public int? TransactionItemId { get; set; }
    }
}
