/*
 * Requests tiles by a list of tile id strings.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetTilesArgs
    {
        public List<string> TilesIds { get; set; }
    }
}
