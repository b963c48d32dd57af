/*
 * Adds an AgreementsMissing helper to ServiceError<T>, which builds a response of type T carrying
 * error code 10750 and the key agreements_missing.
 */
using Dordenor.Common;

namespace Dordenor.Video.Agreements
{
    public static class ServiceResponseExtensions
    {
        /// <summary>
        /// The message parameter is optional and is passed on unchanged, or as null when omitted.
        /// </summary>
        public static T AgreementsMissing<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, ErrorCodes.AgreementsMissing, "agreements_missing", message);
        }

        public static class ErrorCodes
        {
            public const int AgreementsMissing = 10750;
        }
    }
}
