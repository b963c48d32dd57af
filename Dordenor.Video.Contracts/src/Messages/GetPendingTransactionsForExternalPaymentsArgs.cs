namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for listing the user's pending transactions with external payments.
    /// </summary>
    public class GetPendingTransactionsForExternalPaymentsArgs : IUserArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }
    }
}
