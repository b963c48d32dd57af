/*
 * The user's answer to the rate-this-app prompt; Like, Dislike and RemindLater are aliases of the
 * older names.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum UserRateThisAppState
    {
        NotRated,
        Liked,
        MaybeLater,
        Disliked,
        // The newer names.
        Like = Liked,
        Dislike = Disliked,
        RemindLater = MaybeLater
    }
}
