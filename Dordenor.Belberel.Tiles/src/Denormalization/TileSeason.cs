namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// A season as referenced from series and episode tiles.
    /// </summary>
    public class TileSeason : BaseTile
    {
        public string Title { get; set; }

        public int SeasonNumber { get; set; }
    }
}
