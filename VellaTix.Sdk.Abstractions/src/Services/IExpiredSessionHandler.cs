/*
 * Handles an expired token found in any wrapped service response and returns a bool.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IExpiredSessionHandler
    {
        Task<bool> HandleExpiredTokenAsync<T>(ApiResponseWrapper<T> response) where T : ServiceResponse;
    }
}
