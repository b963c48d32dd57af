/*
 * Picks a text form for a number from a singular form and any number of plural forms.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IPluralTextService
    {
        string PluralizeText(int number, string singular, params string[] plurals);
    }
}
