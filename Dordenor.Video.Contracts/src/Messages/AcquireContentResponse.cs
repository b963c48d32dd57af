/*
 * Carries the outcome of acquiring content for playback: DRM license data plus a list of media
 * file formats, each with its own type, protection, MIME type, origin and URLs, on top of a common
 * service response.
 */
using System;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    public class AcquireContentResponse: Common.ServiceResponse
    {
        public string PlayReadyCustomData { get; set; }

        public string PlayReadyLicenseServerUrl { get; set; }

        public string WidevineLicenseServerUrl { get; set; }

        public MediaFileFormat[] MediaFileFormats { get; set; }

        public class MediaFileFormat
        {
            /// <summary>
            /// StringEnumConverter writes Type and Protection as enum names rather than numbers in
            /// JSON.
            /// </summary>
            [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
            public MediaFileFormatType Type { get; set; }

            [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
            public ProtectionType Protection { get; set; }

            public string MimeType { get; set; }

            public string Origin { get; set; }

            public string[] Urls { get; set; }
        }
    }
}
