/*
 * Exposed as IEnumerable, so reading a count or an index means enumerating the filters.
 */
using System.Collections.Generic;

using VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetFiltersResponse : ServiceResponse
    {
        public IEnumerable<AdvancedFilterResponse> AdvancedFilters { get; set; }
    }
}
