/*
 * Translate picks a replacement for a field's original value from a TranslationDictionary, using
 * the two-letter ISO language of the current culture. A raw-serialization request switches
 * translation off. Otherwise the per-async-flow TranslationContext setting decides, and the
 * obsolete static flag applies only when that setting is unset. If the gate is off, or the
 * culture, dictionary, language or field is missing, the original value comes back.
 */
using System;
using System.Globalization;
using System.Threading;

namespace Dordenor.ResourceStrings.Contracts
{
    public static class TranslationHelper
    {
        /// <summary>
        /// Mark as obsolete. Cannot control this way
        /// </summary>
        [Obsolete("Use TranslationContext instead")]

        public static bool  EnableMassagesTranslation { get; set; }

        /// <summary>
        /// Translate
        /// </summary>
        /// <param name="translation"></param>
        /// <param name="sourceFieldName"></param>
        /// <param name="originalValue"></param>
        /// <returns></returns>
        public static string Translate(this TranslationDictionary translation, string sourceFieldName, string  originalValue)
        {
            // The culture comes from the context holder's CultureInfo when set, otherwise from the
            // thread's UI culture; for example, with no holder culture and a UI culture of fr-FR,
            // the lookup key is "fr".
            ThreadLocal<CultureInfo> culture = new ThreadLocal<CultureInfo>(() => TranslationContext.TranslationContextCurrent.CultureInfo ?? Thread.CurrentThread.CurrentUICulture);

            ThreadLocal<bool> enableoperation = new ThreadLocal<bool>(() =>
            {
              
                // RequireRawSerialization set to true overrides every other setting; false or
                // unset falls through to the context check.
                if (Dordenor.Common.Contracts.RawSerializationContext.RequireRawSerialization.HasValue)
                {
                    if (Dordenor.Common.Contracts.RawSerializationContext.RequireRawSerialization.Value)
                    {
                        return false; 
                    }
                }
                
                if (TranslationContext.TranslationContextCurrent.EnableMessageTranslation.HasValue)
                {
                    return TranslationContext.TranslationContextCurrent.EnableMessageTranslation.Value;
                }
                // This is reached only when the context leaves EnableMessageTranslation null,
                // which is the holder's default.
                return EnableMassagesTranslation;
            });

            if (enableoperation.Value)
            {
                if (culture.Value != null)
                {
                    if (translation != null)
                    {
                        if (translation.ContainsKey(culture.Value.TwoLetterISOLanguageName))
                        {
                            // The inner dictionary is keyed by the source field name; a hit
                            // returns the stored value even if it is null or empty.
                            if (translation[culture.Value.TwoLetterISOLanguageName].ContainsKey(sourceFieldName))
                            {
                                return translation[culture.Value.TwoLetterISOLanguageName][sourceFieldName];
                            }
                            else
                            {
                                return originalValue;
                            }
                        }
                        else
                        {
                            return originalValue;
                        }
                    }
                    else
                    {
                        return originalValue;
                    }
                }
                else
                {
                    return originalValue;
                }
            }
            else
            {
                return originalValue;
            }
        }
    }
}
