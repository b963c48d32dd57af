using Dordenor.Sdk.Abstractions.Definitions;

namespace Dordenor.Sdk.Abstractions.Data
{
    /// <summary>
    /// Default is 0 and the enum's default value, so ErrorDefinition instances stay Default until
    /// ErrorType is set.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// Error type set for all errors not appropriate for others
        /// </summary>
        Default,

        /// <summary>
        /// Error type set for errors returned by backend, first error definition has to contain code returned by backend.
        /// <seealso cref="ErrorDefinition.BackendCode"/>
        /// </summary>
        Backend,

        /// <summary>
        /// Error type set for errors returned by native part.
        /// <seealso cref="ErrorDefinition.AndroidNativeCode"/>
        /// <seealso cref="ErrorDefinition.IosNativeCode"/>
        /// </summary>
        Native
    }
}
