namespace Dordenor.Common.Contracts
{
    /// <summary>
    /// Codes that can be contained in <see cref="ServiceResultBase"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "This is namespace for \"common\" service features. There can't be anything like class conflicts.")]
    public class CommonServiceResultCodes
    {
        /// <summary>
        /// Indicated that requested entity has not been found.
        /// </summary>
        public const int EntityNotFound = 1;

        /// <summary>
        /// Indicates that there was at least one validation error during service request.
        /// </summary>
        public const int ValidationFailed = 2;

        /// <summary>
        /// This represents a general error.
        /// </summary>
        public const int GeneralError = 3;

        /// <summary>
        /// Shares the value 4 with ServiceErrors.ErrorCodes.ServiceContractBroken, so code alone
        /// does not tell them apart.
        /// </summary>
        public const int GeneralPreconditionError = 4;

        /// <summary>
        /// Error to signalize that server is in maintenance mode.
        /// </summary>
        public const int ServiceMode = 5;

        /// <summary>
        /// Messages corresponding to error codes.
        /// </summary>
        public const string EntityNotFoundMsg = "entity_not_found",
                    ValidationFailedMsg = "validation_failed",
                    GeneralErrorMsg = "general_error",
                    GeneralPreconditionErrorMsg = "general_precondition_error",
                    ServiceModeErrorMsg = "service_mode";
    }
}
