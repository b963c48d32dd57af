/*
 * Data-only banner slot settings: template, video playback flags, the toplist, image-role and
 * media-file-role codenames, a scale, and free-form custom attributes.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Banners.Contracts.Messages
{
    /// <summary>
    /// A banner slot: how its banners are shown.
    /// </summary>
    public class SlotResult
    {
        public SlotResult()
        {
            // Starts empty, so a new slot always has a dictionary ready for entries.
            CustomAttributes = new Dictionary<string, object>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Codename { get; set; }
        public string Template { get; set; }
        public bool ShowVideo { get; set; }
        public bool VideoAutostart { get; set; }
        public bool VideoMute { get; set; }
        public string ToplistCodename { get; set; }
        public string ImageRoleCodename { get; set; }
        public string MediaFileRoleCodename { get; set; }
        /// <summary>
        /// Scale is a double and is 0 when unset.
        /// </summary>
        public double Scale { get; set; }
        public Dictionary<string, object> CustomAttributes { get; set; }
    }
}
