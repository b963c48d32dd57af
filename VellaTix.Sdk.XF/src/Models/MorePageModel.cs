using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The "more" page: its link rows.
    /// </summary>
    public class MorePageModel : BaseModel
    {
        public ThreadSafeObservableCollection<LinkItemTileModel> Items { get; set; }
    }
}
