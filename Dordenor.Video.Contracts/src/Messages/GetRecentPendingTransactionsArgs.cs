namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for listing the user's recent pending transactions.
    /// </summary>
    public class GetRecentPendingTransactionsArgs : IUserArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }
    }
}
