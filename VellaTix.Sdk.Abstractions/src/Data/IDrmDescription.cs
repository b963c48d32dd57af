/*
 * Describes a DRM setup with three parts: the DRM system, the main media file format, and an
 * optional second format that is null when absent.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
    public interface IDrmDescription
    {
        DrmSystemType DrmSystemType { get; }
        MediaFileFormatType MediaFileFormatType { get; }

        /// <summary>
        /// Due to AbrPlaybackSource parameter problem
        /// </summary>
        MediaFileFormatType? SecondaryMediaFileFormatType { get; }
    }
}
