/*
 * Describes one media file of a media content: its translated title and description, image,
 * thumbnails, role, formats and duration. Duration has no storage of its own. Reading it turns the
 * whole seconds in DurationSeconds into a TimeSpan, and writing it stores the total seconds
 * rounded to an int.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    public class MediaFileResult
    {
        private string title;
        private string description;

        public int Id { get; set; }
        public int MediaContentMediaFileId { get; set; }

        public string Title
        {
            get => TranslationHelper.Translate(MediaContentMediaFilesTranslations, "Title", title);
            set { title = value; }
        }

        public string Description
        {
            get => TranslationHelper.Translate(MediaContentMediaFilesTranslations, "Description", description);
            set { description = value; }
        }
        public string Copyright { get; set; }
        public ImageResult Image { get; set; }
        public IEnumerable<ImageMatrixItemResult> Thumbnails { get; set; }
        public string RoleCodename { get; set; }
        public string RoleName { get; set; }
        public IEnumerable<MediaFormatResult> Formats { get; set; }

        public TimeSpan? Duration
        {
            get
            {
                // Without stored seconds the getter returns null rather than TimeSpan.Zero.
                if (!DurationSeconds.HasValue)
                    return null;

                return TimeSpan.FromSeconds(Convert.ToDouble(DurationSeconds));
            }
            set
            {
                // Assigning null is ignored, so an existing DurationSeconds value is kept rather
                // than cleared.
                if (!value.HasValue)
                    return;

                var seconds = value.Value.TotalSeconds;
                // Convert.ToInt32 rounds halves to even, so 90.5 s is stored as 90 and 91.5 s as
                // 92. Sub-second precision is lost on the round trip, and values outside the int
                // range throw OverflowException.
                DurationSeconds = Convert.ToInt32(seconds);
            }
        }

        public int? DurationSeconds { get; set; }
        public int OrderNumber { get; set; }
        public bool IsPaid { get; set; }
        public TranslationDictionary MediaContentMediaFilesTranslations { get; set; }

        /// <summary>
        /// Excluded from both XML and JSON serialization, so it never appears in either serialized
        /// form.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string DRMConfigName { get; set; }
    }

}
