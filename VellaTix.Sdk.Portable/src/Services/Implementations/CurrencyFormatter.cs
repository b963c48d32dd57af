using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Prices as the number in the app language's format with two decimals, followed by the
    /// currency code, e.g. "12.99 PLN" in English.
    /// </summary>
    public class CurrencyFormatter : ICurrencyFormatter
    {
        private readonly ILocalizationService localizationService;

        public CurrencyFormatter(ILocalizationService localizationService)
        {
            this.localizationService = localizationService;
        }

        public string Format(decimal value, string currencyCode)
        {
            var number = value.ToString("N2", localizationService.GetApplicationCultureInfo());
            return string.IsNullOrEmpty(currencyCode) ? number : $"{number} {currencyCode}";
        }
    }
}
