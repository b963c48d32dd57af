/*
 * A carousel's header text, its arrow visibility flag and a get-only list of asset items.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    public interface ICarouselLiveData
    {
        string HeaderText { get; set; }
        bool IsSubheaderArrowVisible { get; set; }
        IList<AssetLiveData> Items { get; }
    }
}
