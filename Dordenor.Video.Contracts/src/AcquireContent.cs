/*
 * Describes the V2 reply to a content-acquisition request. On top of ServiceResponse it carries
 * DRM license details, the media files to play, a CAP session, a signature, playback restrictions
 * and a free-form AdditionalInfo bag whose well-known keys are listed in AdditionalInfoKeys.
 * Json.NET attributes decide how the polymorphic items and the DRM enum are written.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.ContentAccessProvider.Messages;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts
{
    public class AcquireContentResponseV2 : ServiceResponse
    {
        public class AdditionalInfoKeys
        {
            public const string StartWithAudioLanguage = "StartWithAudioLangauge";
            public const string StartWithAudioSubtype = "StartWithAudioSubtype";
            public const string StartWithSubtitlesEnabled = "StartWithSubtitlesEnabled";
            public const string StartWithSubtitleLanguage = "StartWithSubtitleLanguage";
            public const string StartWithSubtitleSubtype = "StartWithSubtitleSubtype";
        }
        public DrmLicenseAcquisitionInfo[] DrmInfo { get; set; }
        /// <summary>
        /// Json.NET writes a $type name on each element but none on the array itself, so derived
        /// MediaFileResult items keep their concrete type when read back.
        /// </summary>
        [JsonProperty(TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public MediaFileResult[] MediaFiles { get; set; }
        public CAPSessionInfo Cap { get; set; }
        public string Signature { get; set; }
        public PlaybackConditionInfo PlaybackConditions { get; set; }
        [JsonProperty(TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public Dictionary<string, object> AdditionalInfo { get; set; }
    }

    public class PlaybackConditionInfo
    {
        public bool GlobalTimeShiftDisabled { get; set; }
    }
    public class DrmLicenseAcquisitionInfo
    {
        /// <summary>
        /// Written as the enum member's name rather than its number.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DrmSystemType DrmSystem { get; set; }
        public string DrmSystemId { get; set; }
        public string CommonKeySystemName { get; set; }
        public string LicenseServerUrl { get; set; }
        public string DrmChallengeCustomData { get; set; }
        public string CertificateUrl { get; set; }
    }
}
