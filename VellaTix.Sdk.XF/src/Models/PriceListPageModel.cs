using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The price list: the operator's products for sale (bought ones marked), or a note when the
    /// user's region has none.
    /// </summary>
    public class PriceListPageModel : BaseModel
    {
        public ThreadSafeObservableCollection<PriceItemTileModel> Products { get; set; } = new ThreadSafeObservableCollection<PriceItemTileModel>();

        public bool IsRegionWithoutProductsLabelVisible { get; set; }
    }
}
