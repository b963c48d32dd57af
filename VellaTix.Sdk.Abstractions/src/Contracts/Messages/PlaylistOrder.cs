/*
 * Playlist sort order: default (0), creation date (1) or publish date (2).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum PlaylistOrder
    {
        Default = 0,
        CreateDate,
        PublishDate
    }
}
