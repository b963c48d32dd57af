namespace Dordenor.Payments.Contracts
{
    /// <summary>
    /// What the client posts to the online payment service after a buy.
    /// </summary>
    public class OnlinePaymentPost
    {
    }
}
