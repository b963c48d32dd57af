/*
 * Pluralizes text for a number from one singular form and any number of plural forms.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPluralTextService
    {
        string PluralizeText(int number, string singular, params string[] plurals);
    }
}
