/*
 * Looks up a field's translated text for the current thread's UI culture and otherwise returns the
 * original value. The static flag is shared process-wide and starts false, so nothing is
 * translated until it is set.
 */
using System.Threading;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public static class TranslationHelper
    {
        public static bool EnableMassagesTranslation { get; set; }

        public static string Translate(TranslationDictionary translation, string sourceFieldName, string originalValue)
        {
            var currentThread = Thread.CurrentThread;
            var culture = currentThread.CurrentUICulture;

            // For example, with the flag on and UI culture de-DE the key is "de"; if
            // translation["de"] lacks sourceFieldName, originalValue comes back. A null
            // sourceFieldName throws at the inner lookup.
            if (EnableMassagesTranslation && culture != null && translation != null && translation.ContainsKey(culture.TwoLetterISOLanguageName))
            {
                if (translation[culture.TwoLetterISOLanguageName].ContainsKey(sourceFieldName))
                {
                    return translation[culture.TwoLetterISOLanguageName][sourceFieldName];
                }

                return originalValue;
            }

            return originalValue;
        }
    }
}
