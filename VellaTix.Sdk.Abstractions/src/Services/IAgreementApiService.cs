/*
 * Agreement API calls: fetch all agreements, fetch the user's agreements, and set one agreement or
 * several. Each call returns its response inside an ApiResponseWrapper rather than as a bare
 * response.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAgreementApiService
    {
        Task<ApiResponseWrapper<GetAgreementsResponse>> GetAgreementsAsync(GetAgreementsArgs args);
        Task<ApiResponseWrapper<GetUserAgreementsResponse>> GetUserAgreementsAsync(GetUserAgreementsArgs args);
        Task<ApiResponseWrapper<SetUserAgreementResponse>> SetUserAgreementAsync(SetUserAgreementArgs args);
        Task<ApiResponseWrapper<SetUserAgreementsResponse>> SetUserAgreementsAsync(SetUserAgreementsArgs args);
    }
}
