/*
 * Handles an auth error from string key-value data and returns its outcome asynchronously as a
 * bool.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IAuthConcreteErrorHandler
    {
        Task<bool> HandleErrorAsync(IDictionary<string, string> additionalData);
    }
}
