/*
 * Adds three error factories to ServiceError<T>. Each builds a T through ServiceError<T>.Create
 * with false, a numeric code from ErrorCodes, a fixed snake_case key and an optional message that
 * defaults to null.
 */
using Dordenor.Common;

namespace VellaTix.Contracts
{
    public static class ServiceResponseExtensions
    {
        public static T AccountBlocked<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse => ServiceError<T>.Create(@this, false, ErrorCodes.AccountBlocked, "account_blocked", message);

        public static T ExternalAuthenticationServiceNotAvailable<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse => ServiceError<T>.Create(@this, false, ErrorCodes.ExternalAuthenticationServiceNotAvailable, "external_authentication_service_not_available", message);

        public static T ExternalAuthenticationEmailNotSupplied<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse => ServiceError<T>.Create(@this, false, ErrorCodes.ExternalAuthenticationNoEmail, "external_authentication_email_not_supplied", message);
                
        /// <summary>
        /// The codes run from 10531 to 10533, one for each factory above, so a new error needs a
        /// code that does not clash with these.
        /// </summary>
        public static class ErrorCodes
        {
            public const int AccountBlocked = 10531;
            public const int ExternalAuthenticationServiceNotAvailable = 10532;
            public const int ExternalAuthenticationNoEmail = 10533;
        }
    }
}
