/*
 * Filter arguments for VOD tiles; they add nothing to the inherited FilterTilesArgs.
 */
namespace Dordenor.Belberel.Vod.Tiles.Messages
{
    public class FilterVodTilesArgs : Dordenor.Belberel.Tiles.Messages.FilterTilesArgs
    {
        
    }
}
