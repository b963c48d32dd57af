/*
 * Realm embedded object for a media file stored inside a tile: its id, role codename, title, image
 * and formats.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    /// <summary>
    /// A media file of a stored tile.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class MediaFileResultDto : EmbeddedObject
    {
        public int MediaContentMediaFileId { get; set; }
        public string RoleCodename { get; set; }
        public string Title { get; set; }
        public Messages.TileImage Image { get; set; }
        /// <summary>
        /// Formats has only a getter, as Realm list properties do; entries are added to the list
        /// Realm provides.
        /// </summary>
        public IList<MediaFormatDataModel> Formats { get; }
    }
}
