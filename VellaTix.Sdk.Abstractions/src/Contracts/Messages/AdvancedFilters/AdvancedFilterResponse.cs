/*
 * Carries an advanced filter's result: it can copy the four definition fields from an existing
 * definition, adds a name, year or option values and a more-options flag, and derives Disabled
 * from whichever value set the filter type uses.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    public class AdvancedFilterResponse : AdvancedFilterDefinition, IYearAdvancedFilterResponse, IAdvancedFilterResponse,
        IPeopleAdvancedFilterResponse, IOptionsFilterResponse, ICountryAdvancedFilterResponse,
        ICategoryAdvancedFilterResponse
    {
        public AdvancedFilterResponse(AdvancedFilterDefinition advancedFilterDefinition)
        {
            // A null definition leaves every inherited field at its default, the same as the
            // parameterless constructor.
            if (advancedFilterDefinition != null)
            {
                FilterType = advancedFilterDefinition.FilterType;
                RoleCodename = advancedFilterDefinition.RoleCodename;
                TypeCodename = advancedFilterDefinition.TypeCodename;
                AfterExpanding = advancedFilterDefinition.AfterExpanding;
            }
        }


        public AdvancedFilterResponse()
        {
        }

        public bool Disabled
        {
            get
            {
                // Year filters check only Years and every other type checks only FilterOptions;
                // e.g. a Year filter with empty Years but two options is still disabled.
                return FilterType == FilterType.Year
                    ? Years == null || Years.Count() == 0
                    : FilterOptions == null || FilterOptions.Count == 0;
            }
        }

        public bool HasMoreOptions { get; set; }

        public string Name { get; set; }

        public IEnumerable<int> Years { get; set; }

        public IDictionary<string, string> FilterOptions { get; set; }
    }
}
