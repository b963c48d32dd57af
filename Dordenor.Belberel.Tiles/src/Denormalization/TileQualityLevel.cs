namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// A quality level the tile's content is offered in.
    /// </summary>
    public class TileQualityLevel
    {
        public int? Id { get; set; }

        public string QualityLevelName { get; set; }

        public string QualityLevelCodename { get; set; }
    }
}
