/*
 * Request for a user's notifications in a given language, with an optional read-filter flag.
 */
namespace Dordenor.Video.Messages
{
    public class GetNotificationsArgs
    {
        public string Token { get; set; }
        public string Language { get; set; }
        public bool? IncludeRead { get; set; }
    }
}
