/*
 * Backend response codes with explicit values, so a numeric code casts directly to a member, for
 * example 9104 to DevicesLimitExceeded. Declaration order carries no meaning:
 * DevicesInTimeWindowCountExceeded is declared last but is 9107. OnDevicesCountExceeded is another
 * name for 9104, and a code that is not listed casts to an unnamed value.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum ResponseCode
    {
        Success = 0,
        InvalidToken = 9003,
        DeviceIsOwnedByDifferentUser = 9101,
        DeviceTypeIsBlacklisted = 9102,
        DeviceIsAlreadyOwnedByThisUser = 9103,
        DevicesLimitExceeded = 9104,
        TimeAllowingReplaceDeviceNotExpired = 9105,
        RemoveDeviceIsImpossible = 9106,
        CapServiceEnabledButNotRegistered = 9121,
        InvalidDeviceKey = 9122,
        ContentRightCannotBeGranted = 9504,
        Blackouted = 9506,
        TokenIsExpired = 9507,
        RegionRestrictionAccessDenied = 9602,
        CapSessionLimitExceeded = 9811,
        SessionRevoked = 9814,
        MediaContentNotEnabled = 9512,
        DevicesInTimeWindowCountExceeded = 9107,
        // The newer name.
        OnDevicesCountExceeded = DevicesLimitExceeded
    }
}
