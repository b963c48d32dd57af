/*
 * Describes how a tile is laid out: cell and tile types, fixed size or a width resource key, and
 * image role. It has a MobileKind property, as TileDescription does.
 */
using System;
using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Modules.Mobile.Tiles
{
    public class TileLayoutDescription
    {
        #region Properties
            public string MobileLayoutKind { get; set; }

            public string MobileKind { get; set; }

            public Type ViewCellType { get; set; }

            public Type TileType { get; set; }

            public double TileWidth { get; set; }

            public double TileHeight { get; set; }

            public string TileWidthResourceKey { get; set; }

            public ImageRole ImageRole { get; set; }
        #endregion
    }
}
