/*
 * Describes one section of a page: its id, codename, type and template, its tiles, pagination and
 * banners, its toplist, slot and collection codenames, loose items, algorithm parameters, CMS
 * content, and a portal name that is translated whenever it is read.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Contracts.Messages
{

    public class SectionContent
    {
        private string portalName;
        public int? SectionId { get; set; }
        public string SectionContentCodename { get; set; }
        public SectionType SectionType { get; set; }
        public List<RecommendationTileResult> TilesIds { get; set; }
        public PaginationResult Pagination { get; set; }
        public VellaTixGetBannersResponse GetBannersResponse { get; set; }
        public string ToplistCodename { get; set; }
        public string SlotCodename { get; set; }
        public string CollectionCodename { get; set; }
        public SectionTemplate SectionTemplate { get; set; }
        public string PortalName
        {
            // Returns what TranslationHelper.Translate gives for Translations, the key
            // "PortalName" and the stored name. The setter writes only the backing field.
            get => TranslationHelper.Translate(Translations, nameof(PortalName), portalName);
            set => portalName = value;
        }
        /// <summary>
        /// Items are typed as object, so a reader has to check the type of each element.
        /// </summary>
        public List<object> Items { get; set; }
        public Dictionary<string, object> AlgorithmParameters { get; set; }
        public TranslationDictionary Translations { get; set; }
        public PageContentResult Cms { get; set; }
    }

}
