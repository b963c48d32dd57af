/*
 * Holds search groups, tags and a fuzzy flag; the alias makes SearchGroups hold VellaTix's
 * SearchGroupDataModel, not the Belberel class of that name.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.DataModels;
using SearchGroupDataModel = VellaTix.Sdk.Abstractions.DataModels.SearchGroupDataModel;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class SearchResultDataModel : BaseDataModel
    {
        public List<SearchGroupDataModel> SearchGroups { get; set; }
        public List<string> Tags { get; set; }
        public bool IsFuzzySearch { get; set; }
    }
}
