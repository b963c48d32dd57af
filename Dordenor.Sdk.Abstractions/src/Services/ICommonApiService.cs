/*
 * Requests settings with GetSettingsArgs and returns the GetSettingsResponse inside an
 * ApiResponseWrapper.
 */
using Dordenor.Common.Messages;
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ICommonApiService
    {
        Task<ApiResponseWrapper<GetSettingsResponse>> GetConfigurationAsync(GetSettingsArgs args);
    }
}
