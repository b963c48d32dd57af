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
	}
}
