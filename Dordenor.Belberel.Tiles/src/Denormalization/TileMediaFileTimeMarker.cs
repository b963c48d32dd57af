using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// The time markers of one media file of a tile.
    /// </summary>
    public class TileMediaFileTimeMarker
    {
        public string MediaFileRoleCodename { get; set; }

        public int MediaFileId { get; set; }

        public int? DurationSeconds { get; set; }
    }
}
