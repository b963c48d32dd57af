/*
 * Chooses between a singular and a single plural form by count, treating negative counts like
 * their absolute value.
 */
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations.PluralServices
{
    public class StandardPluralTextService : IPluralTextService, Dordenor.Sdk.Abstractions.Services.IPluralTextService
    {
        public string PluralizeText(int number, string singular, params string[] plurals)
        {
            if (number < 0)
            {
                return PluralizeText(-number, singular, plurals);
            }

            if (number == 1)
            {
                return singular;
            }

            // Any count other than 1, including 0, uses the first plural, or the singular when no
            // plural is supplied.
            return plurals.Count() > 0 ? plurals[0] : singular;
        }
    }
}
