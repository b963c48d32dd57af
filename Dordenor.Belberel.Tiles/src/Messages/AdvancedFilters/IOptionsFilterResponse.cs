/*
 * Filter response whose options form a string-to-string dictionary; base of the category and
 * people responses.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IOptionsFilterResponse: IAdvancedFilterResponse
    {
        IDictionary<string, string> FilterOptions { get; set; }
    }
}
