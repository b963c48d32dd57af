/*
 * Handles a GeolocationErrors value asynchronously.
 */
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IGeolocationErrorHandler
    {
        Task HandleErrorAsync(GeolocationErrors error);
    }
}
