/*
 * Describes one requested tile. GetTilesV2Args.RequestedTiles holds a list of these.
 */
namespace Dordenor.Belberel.Tiles.Messages
{
    public class BaseTileArgs
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public int OriginEntityId { get; set; }
        public string Codename { get; set; }
        public string Fingerprint { get; set; }
    }
}
