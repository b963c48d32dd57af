namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    /// <summary>
    /// Fetches banners; the wrapper carries the response together with call status.
    /// </summary>
    public interface IBannersApiService
    {
        Task<ApiResponseWrapper<VellaTixGetBannersResponse>> GetBannersAsync(GetBannersArgs args);
    }
}
