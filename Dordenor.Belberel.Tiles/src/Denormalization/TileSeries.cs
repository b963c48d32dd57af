namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// A series as referenced from season and episode tiles.
    /// </summary>
    public class TileSeries : BaseTile
    {
    }
}
