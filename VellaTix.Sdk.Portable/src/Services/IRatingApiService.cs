/*
 * Contract for the single call that changes the user's rate-this-app state, returning the server's
 * answer inside an ApiResponseWrapper.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IRatingApiService
    {
        Task<ApiResponseWrapper<ChangeUserRateThisAppStateResponse>> ChangeUserRateThisAppState(ChangeUserRateThisAppStateArgs args);
    }
}
