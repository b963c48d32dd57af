/*
 * Adds PIN-specific error builders to ServiceError<T>. Each builder passes ServiceError<T>.Create
 * false as its second argument, along with a fixed numeric code, a fixed string key and the
 * optional message it was given.
 */
using Dordenor.Common;

namespace Dordenor.Belberel.User.Contracts
{
    public static class ServiceResponseExtensions
    {
        /// <summary>
        /// The codes form one consecutive block from 10601 to 10603, so any new code here needs a
        /// value that is not already taken.
        /// </summary>
        public static class ErrorCodes
        {
            public const int PinIsNotValid = 10601;
            public const int PinIsAlreadySet = 10602;
            public const int MethodNotImplemented = 10603;
        }

        /// <summary>
        /// For example, calling PinIsNotValid() on a
        /// ServiceError&lt;ValidateUserPinCodeResponse&gt; returns a ValidateUserPinCodeResponse
        /// built with code 10601 and key pin_is_not_valid; the message stays null when it is
        /// omitted.
        /// </summary>
        public static T PinIsNotValid<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false, ErrorCodes.PinIsNotValid, "pin_is_not_valid", message);
        }

        public static T PinIsAlreadySet<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false, ErrorCodes.PinIsAlreadySet, "pin_is_already_set", message);
        }

        public static T MethodNotImplemented<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false, ErrorCodes.MethodNotImplemented, "method_not_implemented", message);
        }
    }
}
