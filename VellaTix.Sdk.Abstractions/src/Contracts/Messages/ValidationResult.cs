namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The information about warnings or errors during verification process
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// The message connected with given severity level
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The severity level of intended validation result
        /// </summary>
        public ValidationSeverityLevel SeverityLevel { get; set; }
    }
}
