namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Arguments of the set-user-data call.
    /// </summary>
    public class UserDataArgs
    {
        public string Token { get; set; }
        public BillingAddress BillingAddress { get; set; }
    }
}
