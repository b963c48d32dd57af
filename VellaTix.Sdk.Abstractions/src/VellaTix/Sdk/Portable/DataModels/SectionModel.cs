using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.DataModels
{
    /// <summary>
    /// A section of a CMS page with its tiles, as the main page service hands it to the main page
    /// (kept here, beside RealmItemPair, because PageContentModel holds it).
    /// </summary>
    public class SectionModel : SectionContent
    {
        public SectionModel()
        {
        }

        /// <summary>
        /// Copies the section as the page call returned it; the tiles are set by the caller.
        /// </summary>
        public SectionModel(SectionContent source)
        {
            SectionType = source.SectionType;
            TilesIds = source.TilesIds;
            Pagination = source.Pagination;
            GetBannersResponse = source.GetBannersResponse;
            ToplistCodename = source.ToplistCodename;
            SlotCodename = source.SlotCodename;
            SectionTemplate = source.SectionTemplate;
            PortalName = source.PortalName;
            Items = source.Items;
            AlgorithmParameters = source.AlgorithmParameters;
            Translations = source.Translations;
            SectionContentCodename = source.SectionContentCodename;
            Cms = source.Cms;
        }

        public string SectionId { get; set; }

        public IList<IBaseTileModel> Tiles { get; set; } = new List<IBaseTileModel>();

        public bool HasAnyItems => Tiles?.Count > 0 || Items?.Count > 0;

        public bool IsSubheaderArrowVisible { get; set; }
    }
}
