/*
 * Response holding recommendation tiles, algorithm parameters and pagination.
 */
using System.Collections.Generic;
using RecommendationTileResult = Dordenor.Belberel.Tiles.Messages.RecommendationTileResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetToplistContentFromAlgorithmResponse : ServiceResponse
    {
        #region Properties

        /// <summary>
        /// TilesId holds full RecommendationTileResult entries aliased from
        /// Dordenor.Belberel.Tiles.Messages.
        /// </summary>
        public List<RecommendationTileResult> TilesId { get; set; }

        /// <summary>
        /// Values are typed as object, so readers must cast each one.
        /// </summary>
        public Dictionary<string, object> AlgorithmParameters { get; set; }
        public PaginationResult Pagination { get; set; }
        #endregion
    }
}
