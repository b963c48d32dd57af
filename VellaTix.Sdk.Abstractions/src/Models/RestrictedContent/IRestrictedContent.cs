/*
 * A restriction verdict: its three flags, the message and button text keys, and the result code.
 */
namespace VellaTix.Sdk.Abstractions.Models.RestrictedContent
{
    public interface IRestrictedContent
    {
        string CancelButtonKey { get; }
        bool IsAdultContent { get; }
        bool IsChannelLocked { get; }
        bool IsParentalControlEnabled { get; }
        string MessageKey { get; }
        string OkButtonKey { get; }
        RestrictedContentResultEnum RestrictedContentResult { get; }
    }
}
