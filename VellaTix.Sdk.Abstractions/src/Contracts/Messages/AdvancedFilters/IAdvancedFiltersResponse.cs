/*
 * Contracts for advanced filter responses. Each reports whether more options exist and a get-only
 * Disabled state that the implementer computes. Year responses list years. Category and people
 * responses share IOptionsFilterResponse, whose FilterOptions maps string keys to string values,
 * and add a name plus a type or role codename.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    public interface IAdvancedFilterResponse
    {
        bool HasMoreOptions { get; set; }
        bool Disabled { get; }
    }

    public interface IYearAdvancedFilterResponse : IAdvancedFilterResponse
    {
        IEnumerable<int> Years { get; set; }
    }

    public interface ICategoryAdvancedFilterResponse : IOptionsFilterResponse
    {
        string TypeCodename { get; set; }
        string Name { get; set; }
    }

    public interface IPeopleAdvancedFilterResponse : IOptionsFilterResponse
    {
        string RoleCodename { get; set; }
        string Name { get; set; }
    }

    public interface IOptionsFilterResponse : IAdvancedFilterResponse
    {
        IDictionary<string, string> FilterOptions { get; set; }
    }
}
