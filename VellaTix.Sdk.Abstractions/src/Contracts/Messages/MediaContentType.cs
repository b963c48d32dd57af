/*
 * Media kind: Video is 1 and Audio is 2, with no zero member.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum MediaContentType
    {
        Video = 1,
        Audio = 2
    }
}
