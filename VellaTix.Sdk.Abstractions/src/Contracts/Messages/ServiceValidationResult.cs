/*
 * Adds a map from a key to its validation results; the constructor starts it empty, so it is
 * non-null unless reassigned.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ServiceValidationResult : ServiceResultBase
    {
        public ServiceValidationResult()
        {
            ValidationResults = new Dictionary<string, IEnumerable<ValidationResult>>();
        }

        public Dictionary<string, IEnumerable<ValidationResult>> ValidationResults { get; set; }
    }
}
