/*
 * Fetches country info from the API without arguments, wrapped in ApiResponseWrapper.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface ICountryApiService
    {
        Task<ApiResponseWrapper<GetCountriesInfoResponse>> GetCountriesInfoAsync();
    }
}
