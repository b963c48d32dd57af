namespace Dordenor.Payments.Contracts
{
    /// <summary>
    /// The SMS price option of a product (see GetSmsInfoResult).
    /// </summary>
    public class SmsPriceOption
    {
    }
}
