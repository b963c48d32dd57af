using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// A heading tile of the Now on TV list (favourite or other channels).
    /// </summary>
    public class NowOnTvLabelModel : BaseTileModel
    {
        public string LabelString { get; set; }
    }
}
