/*
 * Examines an API response for an expired token and returns a bool asynchronously; T must be a
 * ServiceResponse.
 */
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IExpiredSessionHandler
    {
        Task<bool> HandleExpiredTokenAsync<T>(ApiResponseWrapper<T> response) where T : ServiceResponse;
    }
}
