/*
 * Device-specific error codes, plus extension methods that turn a ServiceError<T> into a failed
 * response of type T. Each helper passes ServiceError<T>.Create the error source, false, a fixed
 * numeric code, a snake_case key and the optional message, then returns whatever Create builds.
 * The message defaults to null when the caller omits it.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices
{
    public static class ServiceResponseExtensions
    {
        /// <summary>
        /// Codes run from 9101 to 9107, then 9121 and 9122; nothing in between is defined here.
        /// </summary>
        public static class ErrorCodes
        {
            public const int DeviceIsOwnedByDifferentUser = 9101;
            public const int DeviceTypeIsBlacklisted = 9102;
            public const int DeviceIsAlreadyOwnedByThisUser = 9103;
            public const int DevicesLimitExceeded = 9104;
            public const int TimeAllowingReplaceDeviceNotExpired = 9105;
            public const int RemoveDeviceIsImpossible = 9106;
            public const int DeviceInTimeWindowLimitExceeded = 9107;
            public const int CapServiceEnabledButNotRegistered = 9121;
            public const int InvalidDeviceKey = 9122;
        }

        /// <summary>
        /// The helpers pass literal numbers rather than the ErrorCodes constants, so changing a
        /// constant's value also means changing its helper, or callers comparing against ErrorCodes
        /// will stop matching.
        /// </summary>
        public static T DeviceIsAlreadyOwnedByThisUser<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9103, "device_as_already_owned_by_this_user", message);
        }

        public static T DeviceIsOwnedByDifferentUser<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9101, "device_is_owned_by_different_user", message);
        }

        public static T DeviceTypeIsBlacklisted<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9102, "device_type_is_blacklisted", message);
        }

        /// <summary>
        /// Code 9121 and the key "cap_service_enabled_but_not_registered".
        /// </summary>
        public static T CapServiceEnabledButNotRegistered<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9121, "cap_service_enabled_but_not_registered", message);
        }

        /// <summary>
        /// Code 9122 and the key "invalid_device_key".
        /// </summary>
        public static T InvalidDeviceKey<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9122, "invalid_device_key", message);
        }

        /// <summary>
        /// Code 9104 and the key "devices_limit_exceeded".
        /// </summary>
        public static T DevicesLimitExceeded<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9104, "devices_limit_exceeded", message);
        }

        /// <summary>
        /// Code 9105 and the key "time_allowing_replace_device_not_expired".
        /// </summary>
        public static T TimeAllowingReplaceDeviceNotExpired<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9105, "time_allowing_replace_device_not_expired", message);
        }

        /// <summary>
        /// Code 9106 and the key "remove_device_is_impossible".
        /// </summary>
        public static T RemoveDeviceIsImpossible<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9106, "remove_device_is_impossible", message);
        }

        /// <summary>
        /// Code 9107 and the key "device_in_time_window_limit_exceeded".
        /// </summary>
        public static T DeviceInTimeWindowLimitExceeded<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, 9107, "device_in_time_window_limit_exceeded", message);
        }
    }
}
