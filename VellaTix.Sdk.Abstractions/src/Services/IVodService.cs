/*
 * Declares VOD tile retrieval: a paged query driven by a layout kind, pagination and optional
 * filters, and a favorites variant that takes only a layout kind.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IVodService
    {
        /// <summary>
        /// Only layoutKind and paginationModel are required. isPurchased defaults to false and
        /// every other filter argument defaults to null.
        /// </summary>
        Task<List<IBaseTileModel>> GetVodsAsync(
            string layoutKind,
            PaginationModel paginationModel,
            bool isPurchased = false,
            ProductType? productType = default,
            List<SortInfo> sort = default,
            List<string> orCategoryCodenames = default,
            List<string> andCategoryCodenames = default,
            List<string> orCollectionCodenames = default,
            string productCodename = default,
            IEnumerable<AdvancedFilterInfo> advancedFilters = default);

        Task<List<IBaseTileModel>> GetFavoriteVodsAsync(string layoutKind);
    }
}
