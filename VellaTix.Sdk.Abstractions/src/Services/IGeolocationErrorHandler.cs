/*
 * Handles a geolocation error value asynchronously and returns only a task.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IGeolocationErrorHandler
	{
        Task HandleErrorAsync(GeolocationErrors error);
	}
}
