using System.Linq;
using AutoMapper;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using TimedMediaFileResult = VellaTix.Contracts.Messages.TimedMediaFileResult;

namespace Belberel.Sdk.Portable.Mappers
{
    /// <summary>
    /// The acquire-content maps: the answer's media files to the items the player plays, each
    /// with the stream of the device's format (AcquireContentParser's mapper).
    /// </summary>
    public class AcquireContentProfile : Profile
    {
        public AcquireContentProfile(DrmDescription drmDescription)
        {
            CreateMap<MediaFileResult, PlaybackItem>()
                .AfterMap((src, dest) =>
                {
                    dest.DrmSystemType = drmDescription.DrmSystemType;
                    // Takes the first format whose type matches the device DRM. If none matches,
                    // StreamUrl and MediaTracks keep whatever convention mapping gave them.
                    // DrmSystemType is set either way. The description's format enum is the SDK's copy
                    // of the contract's (same values).
                    var format = src?.Formats?.FirstOrDefault(f => f.Type == (MediaFileFormatType)drmDescription.MediaFileFormatType);
                    if (format != null)
                    {
                        dest.StreamUrl = format.Url;
                        dest.MediaTracks = format.MediaTracks;
                    }
                });


            // IncludeBase makes the base AfterMap also run for timed media files, so they get the
            // same DRM stream selection.
            CreateMap<TimedMediaFileResult, PlaybackItem>().IncludeBase<MediaFileResult, PlaybackItem>();
        }
    }
}
