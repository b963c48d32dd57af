/*
 * Provides the fluent helpers that fill a response's Result. The static ServiceResponse<T> creates
 * a fresh T and hands it to the extension methods. Success writes a successful result directly,
 * while Error() wraps the response in a ServiceError<T> so that one of the ServiceErrors methods
 * can choose the code and the message codename. Each path ends by assigning a new ServiceResult to
 * that same response instance, which is then returned for chaining.
 */
namespace Dordenor.Common
{
    using System;

    public static class ServiceResponse<T> where T : ServiceResponse, new()
    {
        public static T Success(string message = null)
        {
            return new T().Success(message);
        }

        public static T Error(string message)
        {
            var response = new T();
            return response.Error(message);
        }

        public static T ResultFrom(ServiceResponse source)
        {
            var response = new T();
            // Copies the reference, not the values, so both responses share one ServiceResult, and
            // a later DisplayMessage change shows up in both.
            response.Result = source.Result;
            return response;
        }

        /// <summary>
        /// Returns the wrapper rather than a response; the caller has to finish with a
        /// ServiceErrors method, such as ValidationFailed, to get T back.
        /// </summary>
        public static ServiceError<T> Error()
        {
            var response = new T();
            return response.Error();
        }
    }

    public class ServiceError<T> where T : ServiceResponse
    {
        /// <summary>
        /// Create writes into this response, the same instance the wrapper was built from, so that
        /// object is changed in place.
        /// </summary>
        private T response;

        public ServiceError(T response)
        {
            this.response = response;
        }

        public static T Create<T>(
            ServiceError<T> @this,
            bool success = false,
            int code = ServiceErrors.ErrorCodes.NoError,
            string messageCodename = default(string),
            string messageDetails = default(string))
            where T : ServiceResponse
        {
            // Only four values are passed, so DisplayMessage and LogId on the new result are null.
            @this.response.Result = new ServiceResponse.ServiceResult(success, code, messageCodename, messageDetails);
            return @this.response;
        }
    }

    public static class ServiceResponseExtensions
    {
        public static ServiceError<T> Error<T>(this T @this)
            where T : ServiceResponse
        {
            return new ServiceError<T>(@this);
        }

        public static T Success<T>(this T @this, string message = null)
            where T : ServiceResponse
        {
            // Example: Success("Saved") gives Success true, Code 0, MessageCodename "info" and
            // MessageDetails "Saved"; a null or blank message leaves the codename null.
            @this.Result = new ServiceResponse.ServiceResult(
                true,
                code: default(Int32),
                messageCodename: string.IsNullOrWhiteSpace(message) ? null : "info",
                messageDetails: message);
            return @this;
        }

        public static T Error<T>(this T @this, string message)
            where T : ServiceResponse
        {
            // Resolves to the parameterless Error above and then to FatalError, so a message-only
            // error always becomes Code 3 with the codename general_error.
            return @this.Error().FatalError(message);
        }
    }

    public static class ServiceErrors
    {
        /// <summary>
        /// Codes 2, 3 and 5 and their codenames match ValidationFailed, GeneralError and
        /// ServiceMode in CommonServiceResultCodes.
        /// </summary>
        public static class ErrorCodes
        {
            public const int NoError = 0;

            public const int ValidationFailed = 2;

            public const int Error = 3;

            public const int ServiceContractBroken = 4;

            public const int ServiceMode = 5;
            public const int ServiceNotAvailable = 7;
        }

        /// <summary>
        /// Example: response.Error().ValidationFailed("Name required") leaves Success false, Code
        /// 2, codename validation_failed and details "Name required", and returns the response
        /// itself.
        /// </summary>
        public static T ValidationFailed<T>(this ServiceError<T> @this, string message)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, code: ServiceErrors.ErrorCodes.ValidationFailed, messageCodename: "validation_failed", messageDetails: message);
        }

        public static T ServiceContractBroken<T>(this ServiceError<T> @this, string message)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, code: ServiceErrors.ErrorCodes.ServiceContractBroken, messageCodename: "service_contract_broken", messageDetails: message);
        }

        /// <summary>
        /// The message is optional here; without one, MessageDetails stays null.
        /// </summary>
        public static T FatalError<T>(this ServiceError<T> @this, string message = default(string))
            where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, code: ServiceErrors.ErrorCodes.Error, messageCodename: "general_error", messageDetails: message);
        }

        public static T ServiceMode<T>(this ServiceError<T> @this, string message = default(string))
            where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, code: ServiceErrors.ErrorCodes.ServiceMode, messageCodename: "service_mode", messageDetails: message);
        }

        public static T ServiceNotAvailable<T>(this ServiceError<T> @this, string message = default(string))
            where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, code: ServiceErrors.ErrorCodes.ServiceNotAvailable, messageCodename: "service_not_available", messageDetails: message);
        }
    }

}
