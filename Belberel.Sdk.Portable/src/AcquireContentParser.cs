/*
 * Turns an acquire-content response into PlaybackData. It picks the DRM licence entry for the
 * configured DRM system and maps the media files to playback items with AutoMapper. It reads
 * optional AdditionalInfo entries: a VOD-to-live flag, refresh and server times, and a default
 * media file. Only when the flag parses as true do the default item and both times reach the
 * result. Otherwise a plain PlaybackData carries just the DRM data and the items.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

using AutoMapper;

using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Services;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Contracts.Messages;
using Newtonsoft.Json.Linq;

using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class AcquireContentParser : IAcquireContentParser
    {
        protected readonly ISentryClient sentryClient;
        protected readonly DrmDescription drmDescription;
        protected readonly IMapper mapper;

        public AcquireContentParser(ISentryClient sentryClient, DrmDescription drmDescription, IMapper mapper)
        {
            this.sentryClient = sentryClient;
            this.drmDescription = drmDescription;
            this.mapper = mapper;
        }

        public virtual async System.Threading.Tasks.Task<PlaybackData> ParseAcquireContentAsync(AcquireContentResponseV2 response)
        {
            // The awaited task is already complete, so parsing runs synchronously on the caller's
            // thread.
            await System.Threading.Tasks.Task.FromResult(0);
            // The description's enums are the SDK's copies of the contract enums (same values).
            return ParseAcquireContent(response, (DrmSystemType)drmDescription.DrmSystemType, (MediaFileFormatType)drmDescription.MediaFileFormatType);
        }

        protected PlaybackData ParseAcquireContent(AcquireContentResponseV2 response, DrmSystemType drmSystemType, MediaFileFormatType mediaFileFormatType)
        {
            // Takes the first entry for the configured system. It is null when DrmInfo is null or
            // nothing matches, and then the licence URL and the challenge custom data become null
            // too.
            var drmLicense = response.DrmInfo?.FirstOrDefault(d => d.DrmSystem == drmSystemType);
            var playbackItems = mapper.Map<List<PlaybackItem>>(response.MediaFiles);

            // These defaults survive when a key is missing, its value is null, or parsing fails,
            // because the failed TryParse writes false and default(DateTimeOffset), which equals
            // MinValue. For example, "True" or "true" sets the flag, but "1" leaves it false.
            var isVodToLive = false;
            var refreshTime = DateTimeOffset.MinValue;
            var currentTime = DateTimeOffset.MinValue;
            PlaybackItem defaultPlaybackItem = null;
            if (response.AdditionalInfo != null)
            {
                // Computed whenever AdditionalInfo exists, but used only in the VOD-to-live
                // branch.
                defaultPlaybackItem = GetDefaultPlaybackItem(response.AdditionalInfo);

                object val;
                if (response.AdditionalInfo.TryGetValue("IsVodToLive", out val) && val != null)
                    bool.TryParse(val.ToString(), out isVodToLive);
                if (response.AdditionalInfo.TryGetValue("RefreshTime", out val) && val != null)
                    DateTimeOffset.TryParse(val.ToString(), out refreshTime);
                if (response.AdditionalInfo.TryGetValue("ServerTime", out val) && val != null)
                    DateTimeOffset.TryParse(val.ToString(), out currentTime);
            }

            // This is the only branch that passes the default item, the refresh time and the
            // server time.
            if (isVodToLive)
                return new PlaybackData(
                    drmSystemType: (VellaTix.Sdk.Abstractions.Contracts.Messages.DrmSystemType)drmSystemType,
                    licenseUrl: drmLicense?.LicenseServerUrl,
                    licenseChallengeCustomData: drmLicense?.DrmChallengeCustomData,
                    isVodToLive: true,
                    playbackItems: playbackItems,
                    defaultPlaybackItem: defaultPlaybackItem,
                    refreshTime: refreshTime,
                    currentTime: currentTime);
            
            return new PlaybackData(
                drmSystemType: (VellaTix.Sdk.Abstractions.Contracts.Messages.DrmSystemType)drmSystemType,
                licenseUrl: drmLicense?.LicenseServerUrl,
                licenseChallengeCustomData: drmLicense?.DrmChallengeCustomData,
                isVodToLive: false,
                playbackItems: playbackItems
            );
        }

        /// <summary>
        /// Reads "DefaultMediaFile" from AdditionalInfo and accepts three shapes. A JObject is
        /// first converted to MediaFileResult; a TimedMediaFileResult or MediaFileResult instance
        /// is mapped directly. Any other value type gives null. An exception from conversion or
        /// mapping is sent to Sentry, and the method returns null instead of failing the parse.
        /// </summary>
        private PlaybackItem GetDefaultPlaybackItem(Dictionary<string, object> additionalInfo)
        {
            PlaybackItem playbackItem = null;

            object val;
            if (additionalInfo.TryGetValue("DefaultMediaFile", out val) && val != null)
            {
                try
                {
                    JObject jObject;
                    TimedMediaFileResult timedMediaFileResult;
                    MediaFileResult mediaFileResult;

                    if ((jObject = val as JObject) != null)
                    {
                        var kek = jObject.ToObject<MediaFileResult>();
                        playbackItem = mapper.Map<PlaybackItem>(kek);
                    }
                    else if ((timedMediaFileResult = val as TimedMediaFileResult) != null)
                    {
                        playbackItem = mapper.Map<PlaybackItem>(timedMediaFileResult);
                    }
                    else if ((mediaFileResult = val as MediaFileResult) != null)
                    {
                        playbackItem = mapper.Map<PlaybackItem>(mediaFileResult);
                    }
                }
                catch (Exception e)
                {
                    e.SendToSentry();
                }
            }

            return playbackItem;
        }
    }
}
