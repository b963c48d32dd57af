/*
 * Default geolocation error handler: writes the error name to the console and returns an already
 * completed task.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class GeolocationErrorHandler : IGeolocationErrorHandler
	{
		public Task HandleErrorAsync(GeolocationErrors error)
		{
			Console.WriteLine("GPS error: " + error.ToString());
			return Task.FromResult(0);
		}
	}
}
