/*
 * Models one advanced filter: its name, filter type, role and type codenames, a years list and its
 * options. Disabled is the only get-only member, so implementers must derive or fix it.
 */
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAdvancedFilterModel
    {
        bool Disabled { get; }

        bool HasMoreOptions { get; set; }

        string Name { get; set; }

        IEnumerable<int> Years { get; set; }

        /// <summary>
        /// Each entry keeps its own Index and IsSelected state.
        /// </summary>
        List<IFilterOptionModel> FilterOptions { get; set; }

        FilterType FilterType { get; set; }

        string RoleCodename { get; set; }

        string TypeCodename { get; set; }

        bool AfterExpanding { get; set; }

    }
}
