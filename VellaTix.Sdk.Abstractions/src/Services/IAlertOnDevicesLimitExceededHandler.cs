/*
 * Handles the case where the device limit is exceeded, asynchronously.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAlertOnDevicesLimitExceededHandler
    {
        Task HandleAsync();
    }
}
