/*
 * Contracts for advanced filter requests. Every filter names its FilterType. Category and people
 * filters add a list of codenames plus a type or role codename, and year filters give optional
 * From and To bounds. FilterType is a plain settable value, and nothing in these interfaces ties
 * it to the sub-interface.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    public interface IAdvancedFilterInfo
    {
        FilterType FilterType { get; set; }
    }
    
    public interface ICategoryAdvancedFilterInfo : ICodenamesAdvancedFilterInfo
    {
        string TypeCodename { get; set; }
    }

    public interface IPeopleAdvancedFilterInfo : ICodenamesAdvancedFilterInfo
    {
        string RoleCodename { get; set; }
    }

    public interface ICodenamesAdvancedFilterInfo : IAdvancedFilterInfo
    {
        IEnumerable<string> Codenames { get; set; }
    }

    public interface IYearAdvancedFilterInfo : IAdvancedFilterInfo
    {
        int? From { get; set; }
        int? To { get; set; }
    }
}
