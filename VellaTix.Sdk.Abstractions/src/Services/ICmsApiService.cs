/*
 * Reads page content from the CMS; GetContentsAsync and GetContentsInfoAsync take the same
 * GetContentsArgs but return different result types.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface ICmsApiService
    {
        Task<ApiResponseWrapper<GetPageContentResult>> GetContentAsync(GetContentArgs args);

        Task<ApiResponseWrapper<GetPageContentsResult>> GetContentsAsync(GetContentsArgs args);

        Task<ApiResponseWrapper<GetPageContentsInfoResult>> GetContentsInfoAsync(GetContentsArgs args);
    }
}
