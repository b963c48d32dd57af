/*
 * Adds a query string to an advanced filter definition.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    public class AdvancedFilterQueryDefinition : AdvancedFilterDefinition
    {
        public string QueryString { get; set; }
    }
}
