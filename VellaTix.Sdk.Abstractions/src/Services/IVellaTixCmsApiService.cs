/*
 * Async CMS reads: content for one page, contents for several, or info about several, each
 * returned inside ApiResponseWrapper.
 */
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;
using VellaTix.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IVellaTixCmsApiService
    {
        Task<ApiResponseWrapper<GetPageContentResult>> GetContentAsync(GetContentArgs args);

        Task<ApiResponseWrapper<GetPageContentsResult>> GetContentsAsync(GetContentsArgs args);

        /// <summary>
        /// Takes the same GetContentsArgs as GetContentsAsync but returns
        /// GetPageContentsInfoResult.
        /// </summary>
        Task<ApiResponseWrapper<GetPageContentsInfoResult>> GetContentsInfoAsync(GetContentsArgs args);
    }
}
