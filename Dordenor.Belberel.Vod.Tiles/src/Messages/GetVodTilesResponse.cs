/*
 * Service response that carries the resulting tiles as PurchasedTileResult entries on top of
 * ServiceResponse's own members.
 */
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Messages;
using System.Collections.Generic;

namespace Dordenor.Belberel.Vod.Tiles.Messages
{
    public class GetVodTilesResponse : ServiceResponse
    {
        public List<PurchasedTileResult> Tiles { get; set; }
    }
}
