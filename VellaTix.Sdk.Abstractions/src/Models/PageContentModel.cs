using System.Collections.Generic;
using VellaTix.Sdk.Portable.DataModels;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// The sections of a CMS page, by id, and their order.
    /// </summary>
    public class PageContentModel
    {
        public IDictionary<string, SectionModel> Sections { get; set; } = new Dictionary<string, SectionModel>();
        public IList<string> SectionsIdsOrdered { get; set; }
    }
}
