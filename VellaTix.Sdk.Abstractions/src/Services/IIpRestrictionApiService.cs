/*
 * Checks geolocalization with no arguments and wraps the result in ApiResponseWrapper.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IIpRestrictionApiService
    {
        Task<ApiResponseWrapper<CheckGeolocalizationResponse>> CheckGeolocalizationAsync();
    }
}
