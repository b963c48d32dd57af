/*
 * Gets a CheckMyIpResult asynchronously, takes an API base URL, and exposes whether it was
 * initialized correctly.
 */
using CheckMyIpResult = Dordenor.Sdk.Abstractions.Data.CheckMyIpResult;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Data;

    public interface ICheckMyIpService
    {
        Task<CheckMyIpResult> GetMyIpAsync();

        void SetApiBaseUrl(string apiBaseUrl);


        bool IsInitializedCorrectly { get; }
    }
}
