using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Request for a transaction's status, naming the transaction by nullable internal id or by
    /// external id string, with the user token and platform.
    /// </summary>
    public class CheckTransactionStatusArgs : IUserArgs, IPlatformArgs
    {
        public int? TransactionId { get; set; }

        public string ExternalTransactionId { get; set; }

        public string Token { get; set; }

        public string PlatformCodename { get; set; }
    }
}
