namespace Dordenor.Sdk.Abstractions.Data
{
	public enum GeolocationErrors
	{
		/// <summary>
		/// UnknownError is 0, so an unset value reads as UnknownError.
		/// </summary>
		UnknownError,
		LocationFromMockProvider,
		PermissionMissing,
		GPSDisabled,
		GPSNotSupported,
		// The newer names of the same errors (as in VellaTix.Sdk.Abstractions.Data.GeolocationErrors).
		Unknown = UnknownError,
		UnknownException = UnknownError,
		PermissionException = PermissionMissing,
		FeatureNotEnabledException = GPSDisabled,
		FeatureNotSupported = GPSNotSupported,
		// Location-provider states of the newer SDK.
		OutsideGeofence = 5,
		NotYetInitialized = 6,
		PositionComputationInProgress = 7,
		NoLocationSignal = 8
	}
}
