/*
 * Handles an auth error given the service result and extra string data; unlike the concrete
 * handler, it returns no value.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Contracts.Messages;

    public interface IAuthErrorHandler
    {
        Task HandleErrorAsync(ServiceResponse.ServiceResult serviceResult, IDictionary<string, string> additionalData);
    }
}
