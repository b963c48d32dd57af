using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
// The page of sections with its paging, as the page API answers it.
using PageContent = VellaTix.Sdk.Abstractions.Contracts.Messages.GetPageContentResponse;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// Loads a page made of lists of content.
    /// </summary>
    public interface IListOfListsDtoRepository
    {
        /// <summary>
        /// Pagination picks which slice of sections is returned.
        /// </summary>
        Task<PageContent> GetPageContentAsync(string pageCodename, PaginationModel pagination, CancellationToken cancellationToken = default);
    }
}
