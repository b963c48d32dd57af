/*
 * Fetches a CheckMyIpResult asynchronously from an API whose base URL is set separately, and
 * exposes an initialization flag.
 */
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ICheckMyIpService
    {
        Task<CheckMyIpResult> GetMyIpAsync();
        void SetApiBaseUrl(string apiBaseUrl);
        bool IsInitializedCorrectly { get; }
    }
}
