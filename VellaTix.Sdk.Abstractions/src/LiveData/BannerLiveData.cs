/*
 * Holds one banner as a Realm embedded object, so it lives inside its parent and has no key of its
 * own: its texts and image, button settings, the codenames it can point to, and an optional
 * publishing window.
 */
using System;
using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// Banner texts shown over a tile.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BannerLiveData : EmbeddedObject
    {
        public string Codename { get; set; }
        public int Id { get; set; }
        public string TileId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string LinkUrl { get; set; }
        public bool ButtonEnabled { get; set; }
        public string ButtonText { get; set; }
        public string ButtonUrl { get; set; }
        public bool DisableText { get; set; }
        public bool ShowHeader { get; set; }
        public string ProductCodename { get; set; }
        public string CategoryCodename { get; set; }
        public string CategoryTypeCodename { get; set; }
        public string PageCodename { get; set; }
        public string CmsCodename { get; set; }
        public string PersonCodename { get; set; }
        public string ContentCodename { get; set; }
        /// <summary>
        /// Both ends are nullable, so a banner can have an open start, an open end, or neither.
        /// </summary>
        public DateTimeOffset? StartPublishDate { get; set; }
        public DateTimeOffset? EndPublishDate { get; set; }
        public string Text { get; set; }
        public string Genre { get; set; }
        public bool IsGradientVisible { get; set; }
        public string TileTitleLogoUrl { get; set; }
    }
}
