namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Response that tells the caller whether the account still needs confirmation.
    /// </summary>
    public class UserDataResponse : ServiceResponse
    {
        /// <summary>
        /// For whether account should be confirmed
        /// </summary>
        public bool ConfirmationRequired { get; set; }
    }
}
