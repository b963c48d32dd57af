/*
 * Result carrying the available categories as a sequence of CategoryResult entries.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetAvailableCategoriesResult: ServiceResultBase
    {
        public IEnumerable<CategoryResult> AvailableCategories { get; set; }
    }
}
