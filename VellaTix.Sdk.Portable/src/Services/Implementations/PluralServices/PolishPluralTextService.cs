/*
 * Picks one of up to three word forms for a count: the singular, a first plural form and a second
 * plural form. Missing forms fall back in turn, and negative counts are handled like their
 * absolute value.
 */
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations.PluralServices
{
    public class PolishPluralTextService : IPluralTextService, Dordenor.Sdk.Abstractions.Services.IPluralTextService
    {
        public string PluralizeText(int number, string singular, params string[] plurals)
        {
            if (number < 0)
            {
                return PluralizeText(-number, singular, plurals);
            }

            // With no plurals given, every case yields the singular; with exactly one plural, both
            // plural forms are the same string.
            var pluralText = plurals.Length > 0 ? plurals[0] : singular;
            var pluralsSecondText = plurals.Length > 1 ? plurals[1] : pluralText;

            var pluralizedText = string.Empty;

            int rest10Of100 = number % 10;

            // Worked cases: 0, 5 and 21 take the second form, 1 takes the singular, and 3, 22 and
            // 104 take the first form.
            if (number == 0 || number >= 5 && number <= 21)
            {
                pluralizedText = pluralsSecondText;
            }
            else if (number == 1)
            {
                pluralizedText = singular;
            }
            else if (number <= 4 || rest10Of100 >= 2 && rest10Of100 <= 4)
            {
                pluralizedText =  pluralText;
            }

            // Counts that match no branch, such as 25 or 100, leave the text empty and so fall
            // back to the second form.
            return string.IsNullOrWhiteSpace(pluralizedText) ? pluralsSecondText : pluralizedText;
        }
    }
}
