namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Formats an amount using the given currency code.
    /// </summary>
    public interface ICurrencyFormatter
    {
        string Format(decimal value, string currencyCode);
    }
}
