using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// This service is used for mapping because of various types of returned data
    /// </summary>
    public interface IMainPageService
    {
        /// <summary>
        /// pageCodename selects the page; paginationModel limits how much of its content is
        /// returned.
        /// </summary>
        Task<PageContentModel> GetPageContentAsync(string pageCodename, PaginationModel paginationModel, CancellationToken cancellationToken = default);
    }
}
