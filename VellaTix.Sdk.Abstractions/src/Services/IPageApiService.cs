/*
 * Fetches page content and section content, each from one args object, and returns the response
 * inside an ApiResponseWrapper. Both calls accept an optional CancellationToken that defaults to
 * none.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPageApiService
    {
        Task<ApiResponseWrapper<GetPageContentResponse>> GetPageContentAsync(GetPageContentArgs args, CancellationToken cancellationToken = default);
        Task<ApiResponseWrapper<GetSectionContentResponse>> GetSectionContentAsync(GetSectionContentArgs args, CancellationToken cancellationToken = default);
    }
}
