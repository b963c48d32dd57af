/*
 * Checks for configuration mode, or for service mode given a service result, and handles each mode
 * asynchronously.
 */
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;
using Dordenor.Common;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IServiceModeService
    {
        bool CheckIsInConfigurationMode();

        bool CheckIsInServiceMode(ServiceResponse.ServiceResult result);

        Task HandleConfigurationModeAsync();

        Task HandleServiceModeAsync();
    }
}
