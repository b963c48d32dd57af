using VellaTix.Sdk.Portable.Models;

using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// A tile shown in a list (VOD, series, recording rows); a recording row also shows its
    /// remove action, a favourite row its favourite state.
    /// </summary>
    public class TalladexListTileModel : TalladexBaseTileModel
    {
        public bool IsRemoveRecordVisible { get; set; }

        public bool IsFavorite { get; set; }
    }
}
