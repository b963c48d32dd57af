/*
 * Defines five shared numeric result codes and a string message key for each, paired by name.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CommonServiceResultCodes
    {
        public const int EntityNotFound = 1;
        public const int ValidationFailed = 2;
        public const int GeneralError = 3;
        public const int GeneralPreconditionError = 4;
        public const int ServiceMode = 5;

        /// <summary>
        /// Keys follow the codes in order, so EntityNotFound 1 pairs with entity_not_found and
        /// ServiceMode 5 with service_mode.
        /// </summary>
        public const string EntityNotFoundMsg = "entity_not_found";
        public const string ValidationFailedMsg = "validation_failed";
        public const string GeneralErrorMsg = "general_error";
        public const string GeneralPreconditionErrorMsg = "general_precondition_error";
        public const string ServiceModeErrorMsg = "service_mode";
    }
}
