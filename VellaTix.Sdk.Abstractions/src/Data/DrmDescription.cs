using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The DRM and stream formats the device plays (registered by the platform module).
    /// </summary>
    public class DrmDescription : IDrmDescription
    {
        public DrmDescription(DrmSystemType drmSystemType, MediaFileFormatType mediaFileFormatType, MediaFileFormatType? secondaryMediaFileFormatType = null)
        {
            DrmSystemType = drmSystemType;
            MediaFileFormatType = mediaFileFormatType;
            SecondaryMediaFileFormatType = secondaryMediaFileFormatType;
        }

        public DrmSystemType DrmSystemType { get; }

        public MediaFileFormatType MediaFileFormatType { get; }

        public MediaFileFormatType? SecondaryMediaFileFormatType { get; }
    }
}
