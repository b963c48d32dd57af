namespace Dordenor.Common.Contracts
{
    /// <summary>
    /// Describes one validation result for single validator/field.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Message text for one validator on one field.
        /// </summary>
        public string Message { get; set; }

        public ValidationSeverityLevel SeverityLevel { get; set; }
    }
}
