/*
 * Filter request carrying a sequence of codenames; shared base of the category and people request
 * contracts.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface ICodenamesAdvancedFilterInfo: IAdvancedFilterInfo
    {
        IEnumerable<string> Codenames { get; set; }
    }
}
