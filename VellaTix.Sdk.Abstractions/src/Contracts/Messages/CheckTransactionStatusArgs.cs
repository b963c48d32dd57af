/*
 * Identifies a transaction by nullable internal id or by external id, scoped by user token and
 * platform codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckTransactionStatusArgs:IUserArgs,IPlatformArgs
    {
        public int? TransactionId { get; set; }
        public string ExternalTransactionId { get; set; }
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }
}
