/*
 * VOD tile extended with catch-up info holding the emission date and the channel. A tile without
 * catch-up info keeps CatchupInfo null.
 */
using System;
using Dordenor.Belberel.Vod.Tiles.Contracts;
using Dordenor.Video.Epg.Messages;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixVodTile : VodTile
    {
        public CatchupInfo CatchupInfo { get; set; }
    }

    public class CatchupInfo
    {
        public DateTimeOffset EmissionDate { get; set; }

        public TileChannel Channel { get; set; }
    }
}
