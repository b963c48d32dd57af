namespace Dordenor.Common.Contracts
{
    using System.Collections.Generic;

    /// <summary>
    /// Contains information about validation results.
    /// </summary>
    /// <seealso cref="ServiceResultBase" />
    public class ServiceValidationResult : ServiceResultBase
    {
        /// <summary>
        /// Starts with an empty dictionary, so callers can add entries without a null check.
        /// </summary>
        public ServiceValidationResult()
        {
            ValidationResults = new Dictionary<string, IEnumerable<ValidationResult>>();
        }

        /// <summary>
        /// Gets or sets results of validation per each field.
        /// </summary>
        /// <value>
        /// The validation results.
        /// </value>
        public Dictionary<string, IEnumerable<ValidationResult>> ValidationResults { get; set; }
    }
}
