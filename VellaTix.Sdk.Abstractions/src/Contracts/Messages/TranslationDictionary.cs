/*
 * Outer keys are language codes that TranslationHelper matches against TwoLetterISOLanguageName,
 * and inner maps go from field name to translated text. FromDictionary copies the entries but
 * shares the inner dictionaries, and a null source throws.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TranslationDictionary : Dictionary<string, Dictionary<string, string>>
    {
        public static TranslationDictionary FromDictionary(Dictionary<string, Dictionary<string, string>> source)
        {
            var dictionary = new TranslationDictionary();

            foreach (var item in source)
            {
                dictionary.Add(item.Key, item.Value);
            }

            return dictionary;
        }
    }
}
