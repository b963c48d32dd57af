/*
 * Contract for fetching updated data with no arguments, returned inside an ApiResponseWrapper.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IRealTimeEpgApiService
    {
        Task<ApiResponseWrapper<GetUpdatedDataResponse>> GetUpdateData();
    }
}
