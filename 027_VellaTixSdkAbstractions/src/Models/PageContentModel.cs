using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// The sections of a CMS page, by id, and their order.
    /// </summary>
    public class PageContentModel
    {
        public IDictionary<string, SectionContent> Sections { get; set; } = new Dictionary<string, SectionContent>();
        public IList<string> SectionsIdsOrdered { get; set; }
    }
}
