/*
 * Holds everything one page section may show. That covers type and template, recommendation tile
 * ids with pagination, a banners response and ContinueResult items. It also carries algorithm
 * parameters, translations and a CMS page content record. Codenames identify the toplist, slot and
 * section content. Every member is a plain settable property with no logic, so which ones are
 * filled depends entirely on whoever builds the section.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using PageContentResult = Dordenor.Video.Contracts.Messages.PageContentResult;
using RecommendationTileResult = Dordenor.Belberel.Tiles.Messages.RecommendationTileResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SectionContent
    {
        string portalName;
        public SectionType SectionType { get; set; }

        public List<RecommendationTileResult> TilesIds { get; set; }
        public PaginationResult Pagination { get; set; }
        public VellaTix.Contracts.Messages.VellaTixGetBannersResponse GetBannersResponse { get; set; }

        public string ToplistCodename { get; set; }

        public string SlotCodename { get; set; }

        public SectionTemplate SectionTemplate { get; set; }

        public string PortalName { get; set; }

        public List<ContinueResult> Items { get; set; }

        /// <summary>
        /// Values are untyped objects, so consumers must know each parameter's type before casting.
        /// </summary>
        public Dictionary<string, object> AlgorithmParameters { get; set; }

        public TranslationDictionary Translations { get; set; }

        public string SectionContentCodename { get; set; }
        public PageContentResult Cms { get; set; }
    }
}
