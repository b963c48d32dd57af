/*
 * Describes one advanced filter by its filter type, role and type codenames, and an
 * after-expanding flag.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    public class AdvancedFilterDefinition
    {
        public FilterType FilterType { get; set; }

        public string RoleCodename { get; set; }

        public string TypeCodename { get; set; }

        public bool AfterExpanding { get; set; }
    }
}
