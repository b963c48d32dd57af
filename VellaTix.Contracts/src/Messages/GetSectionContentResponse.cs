/*
 * Replies to the two requests in GetSectionContentArgs: a section's content with its id, or a
 * toplist's recommendation tiles with algorithm parameters and pagination.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetSectionContentResponse : ServiceResponse
    {
        public SectionContent SectionContent { get; set; }
        /// <summary>
        /// This SectionId is a plain int, while SectionContent.SectionId is nullable, so the two
        /// can differ.
        /// </summary>
        public int SectionId { get; set; }
    }

    public class GetToplistContentFromAlgorithmResponse : ServiceResponse
    {
        public List<Dordenor.Belberel.Tiles.Messages.RecommendationTileResult> TilesId { get; set; }
        public Dictionary<string, object> AlgorithmParameters { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
