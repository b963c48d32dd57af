/*
 * Filter definition extended with what it presents: a name, years or an option dictionary, and a
 * flag for more options. One class implements every filter response interface listed on it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public class AdvancedFilterResponse : AdvancedFilterDefinition, IYearAdvancedFilterResponse, IAdvancedFilterResponse,
        IPeopleAdvancedFilterResponse, IOptionsFilterResponse, ICountryAdvancedFilterResponse, ICategoryAdvancedFilterResponse
    {
        public AdvancedFilterResponse()
        {
        }

        /// <summary>
        /// Copies FilterType, RoleCodename, TypeCodename and AfterExpanding from the definition; a
        /// null definition leaves defaults, as the parameterless constructor does.
        /// </summary>
        public AdvancedFilterResponse(AdvancedFilterDefinition advancedFilterDefinition)
        {
            if (advancedFilterDefinition == null)
            {
                return;
            }

            FilterType = advancedFilterDefinition.FilterType;
            RoleCodename = advancedFilterDefinition.RoleCodename;
            TypeCodename = advancedFilterDefinition.TypeCodename;
            AfterExpanding = advancedFilterDefinition.AfterExpanding;
        }

        public bool Disabled
        {
            get
            {
                // Year filters are disabled when Years is null or empty, all other types when
                // FilterOptions is null or empty; for example, a Year filter with FilterOptions
                // filled but no Years is still disabled.
                if (FilterType == FilterType.Year)
                {
                    return (Years == null || Years.Count() == 0);
                }
                else
                {
                    return (FilterOptions == null || FilterOptions.Count == 0);
                }
            }
        }

        public bool HasMoreOptions { get; set; }
        public string Name { get; set; }
        public IEnumerable<int> Years { get; set; }
        public IDictionary<string, string> FilterOptions { get; set; }
    }
}
