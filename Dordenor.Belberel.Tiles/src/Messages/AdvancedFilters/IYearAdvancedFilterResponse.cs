/*
 * Year filter response giving years as a sequence of ints rather than a string dictionary.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IYearAdvancedFilterResponse: IAdvancedFilterResponse
    {
        IEnumerable<int> Years { get; set; }
    }
}
