/*
 * Describes one playable format of a media file: its URL, format and protection type, key id,
 * codecs, bitrates, tracks and quality level. QualityLevelName keeps the raw name in a private
 * field, and its getter translates it from QualityLevelTranslations under the key Name.
 */
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class MediaFormatResult
    {
        private string qualityLevelName;
        public int Id { get; set; }
        public string Url { get; set; }
        public MediaFileFormatType Type { get; set; }
        public ProtectionType Protection { get; set; }
        public string KeyId { get; set; }
        public string Origin { get; set; }
        public string MimeType { get; set; }

        public string VideoCodec { get; set; }
        public string AudioCodec { get; set; }
        /// <summary>
        /// Bitrates are strings here, unlike MediaTrackResult.Bitrate, which is a nullable int.
        /// </summary>
        public string AudioBitrate { get; set; }
        public string VideoBitrate { get; set; }

        public MediaTrackResult[] MediaTracks { get; set; }

        public int? QualityLevelId { get; set; }
        public string QualityLevelName
        {
            get => TranslationHelper.Translate(QualityLevelTranslations, "Name", qualityLevelName);
            set { qualityLevelName = value; }
        }

        public string QualityLevelCodename { get; set; }
        public int? QualityLevelOrderNumber { get; set; }

        public TranslationDictionary QualityLevelTranslations { get; set; }
    }
}
