using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Slot description for a layout, with display flags, content roles and extra attributes.
    /// </summary>
    public class SlotResult
    {
        public SlotResult()
        {
            // Starts empty so lookups and additions need no null check.
            CustomAttributes = new Dictionary<string, object>();
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Codename { get; set; }

        public string Template { get; set; }

        /// <summary>
        /// ShowVideo, VideoAutostart and VideoMute are independent flags.
        /// </summary>
        public bool ShowVideo { get; set; }

        public bool VideoAutostart { get; set; }

        public bool VideoMute { get; set; }

        /// <summary>
        /// Related toplist
        /// </summary>
        public string ToplistCodename { get; set; }

        // Fields above were derived from z_tvt

        /// <summary>
        /// Image media type (used as content type)
        /// </summary>
        public string ImageRoleCodename { get; set; }

        /// <summary>
        /// Media File media type (used as content type)
        /// </summary>
        public string MediaFileRoleCodename { get; set; }

        /// <summary>
        /// Scaling factor for content mapping
        /// </summary>
        public double Scale { get; set; }

        /// <summary>
        /// Extra slot settings held by name, with untyped values.
        /// </summary>
        public Dictionary<string, object> CustomAttributes { get; set; }
    }
}
