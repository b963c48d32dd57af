using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using System;
using System.Threading.Tasks;

using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	/// <summary>
	/// Geolocation service.
	/// </summary>
	public class GeolocationService : IGeolocationService
	{
		/// <summary>
		/// The geolocation timeout in seconds.
		/// </summary>
		private const int geolocationTimeoutInSeconds = 30;

		/// <summary>
		/// The geolocation errors handler.
		/// </summary>
		protected readonly IGeolocationErrorHandler geolocationErrorsHandler;

		/// <summary>
		/// Portable app data container.
		/// </summary>
		protected readonly IAppDataContainer<DordenorSdkAppData> appDataContainer;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeolocationService"/> class.
		/// </summary>
		/// <param name="appDataContainer">App data container.</param>
		/// <param name="geolocationErrorsHandler">Geolocation error handler.</param>
		public GeolocationService(IAppDataContainer<DordenorSdkAppData> appDataContainer, IGeolocationErrorHandler geolocationErrorsHandler)
		{
			this.appDataContainer = appDataContainer;
			this.geolocationErrorsHandler = geolocationErrorsHandler;
		}

		/// <summary>
		/// Geolocation get single address method.
		/// </summary>
		/// <returns>Current location.</returns>
		public async Task<Location> GetLocationAsync(TimeSpan? timeout = null)
		{
			Location location;
			try
			{
				var request = new GeolocationRequest
				{
					Timeout = timeout ?? TimeSpan.FromSeconds(geolocationTimeoutInSeconds),
					DesiredAccuracy = GeolocationAccuracy.Best,
				};
				location = await Geolocation.GetLocationAsync(request);
				// The timestamp is updated after every successful call, even when no location or a
				// mocked location comes back.
				appDataContainer.Data.LocationTimestamp = DateTimeOffset.Now;
				if (location != null)
				{
					// Mocked positions are treated as no location and are also cleared from
					// LastKnownLocation.
					if (location.IsFromMockProvider)
					{
						// Mock location enabled; discard.
						location = null;
					}
				}
			}
			catch (FeatureNotSupportedException)
			{
				// Device does not support GPS.
				await geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.GPSNotSupported);
				location = null;
			}
			catch (FeatureNotEnabledException)
			{
				// Device is off or GPS service is disabled.
				await geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.GPSDisabled);
				location = null;
			}
			catch (PermissionException)
			{
				// Missing permission to access geolocation service.
				await geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.PermissionMissing);
				location = null;
			}
			catch (Exception)
			{
				// Other geolocation error.
				await geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.UnknownError);
				location = null;
			}

			// Always overwritten, so a failed or rejected lookup clears the previous location to
			// null.
			appDataContainer.Data.LastKnownLocation = location;

			return location;
		}
	}
}
