/*
 * Player error codes with explicit numbers, so an int code casts straight to its member: 110 gives
 * Blackouted. They run 101 to 112, then PlaybackError at 119, then 120 to 127. Casting any other
 * number yields an unnamed value rather than an error, and Enum.IsDefined reports it as undefined.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum PlayerError
    {
        //player.lib / pvr.lib errors:
        CapInitError = 101,
        CapCannotAuthorize = 102,
        CapAuthFailed = 103,
        CapCounterError = 104,
        ApiError = 105,
        SessionRevoked = 106,
        RootedDevice = 107,
        NoMediaUrl = 108,
        IpRestricted = 109,
        Blackouted = 110,
        InvalidSession = 111,
        CapSessionLimitExceeded = 112,

        //common:
        PlaybackError = 119,
        // Names of the older player and CAP code (Belberel.Sdk.Portable).
        InvalidCapAcquireContentSignature = 120,
        InvalidAcquireContentResponse = 121,
        AcquireContentError = 122,
        Cap = 123,
        CapNoDevices = 124,
        Unavailable = 125,
        Unspecified = 126,
        VideoTruncated = 127
    }
}
