namespace Dordenor.Sdk.Abstractions.Data
{
    /// <summary>
    /// Values are explicit, so a received numeric code maps to a member by cast; unlisted numbers
    /// still cast but match no member. 9101 to 9106 concern devices, 9121 and 9122 the cap service,
    /// and 9504 to 9507 content rights, blackout and token expiry.
    /// </summary>
    public enum ResponseCode
    {
        /// <summary>
        /// Response code means success
        /// </summary>
        Success = 0,

        //=============================
        //Errors that app should handle
        //=============================

        /// <summary>
        /// Invalid authorization token generated from the clientID on the server or user credentials
        /// </summary>
        InvalidToken = 9003,

        /// <summary>
        /// Device owned by other user
        /// </summary>
        DeviceIsOwnedByDifferentUser = 9101,

        /// <summary>
        /// Device type is black listed
        /// </summary>
        DeviceTypeIsBlacklisted = 9102,

        /// <summary>
        /// Device is already owned by user
        /// </summary>
        DeviceIsAlreadyOwnedByThisUser = 9103,

        /// <summary>
        /// Devices limit exceeded
        /// </summary>
        DevicesLimitExceeded = 9104,

        /// <summary>
        /// It's not time to allow replace device
        /// </summary>
        TimeAllowingReplaceDeviceNotExpired = 9105,

        /// <summary>
        /// Remove device is impossible at this moment
        /// </summary>
        RemoveDeviceIsImpossible = 9106,

        /// <summary>
        /// Cap servie is enabled for environment, but device is not registred for this enviroment
        /// </summary>
        CapServiceEnabledButNotRegistered = 9121,

        /// <summary>
        /// Device key in cap is invalid (invalid secret key maybe)
        /// </summary>
        InvalidDeviceKey = 9122,

        /// <summary>
        /// Content right can't be granted - registration operation will be rolled back
        /// </summary>
        ContentRightCannotBeGranted = 9504,

        /// <summary>
        /// Blackouted, throttled
        /// </summary>
        Blackouted = 9506,

        /// <summary>
        /// Token is expired (by time)
        /// </summary>
        TokenIsExpired = 9507,

        /// <summary>
        /// Cap throttled
        /// </summary>
        CapSessionLimitExceeded = 9811
    }
}
