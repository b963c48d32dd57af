namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// Adds nothing over TalladexListTileModel; exists as a separate tile type.
    /// </summary>
    public class SeriesTileModel : TalladexListTileModel
    {
        public SeriesTileModel()
        {
        }
    }
}
