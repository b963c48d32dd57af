namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Explicit values 0 to 4.
    /// </summary>
    public enum GeolocationErrors
    {
        // Generic error code, e.g. when native call to Geolocation fails
        UnknownError = 0,
        // There was a request to get the location from the provider
        LocationFromMockProvider = 1, // Android only
        PermissionMissing = 2, // Android only,
        GPSDisabled = 3, // Android only,
        GPSNotSupported = 4, // Android only,
        // The newer names of the same errors (the Xamarin.Essentials exception each one reports).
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
