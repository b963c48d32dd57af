using System.Globalization;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Holds the current state of the translation context
    /// </summary>
    public class TranslationContextHolder
    {
        /// <summary>
        /// It set, explicitly overrides the TranslationHelper.EnableMassagesTranslation property
        /// If set to true, the translation will happen
        /// If set to false, no translation will happen
        /// If not set, the TranslationHelper.EnableMassagesTranslation property will determine
        /// whether to do translation or not. This is default
        /// </summary>
        public bool? EnableMessageTranslation { get; set; }

        /// <summary>
        /// sets the initial culture info
        /// </summary>
        public CultureInfo CultureInfo { get; set; }
    }
}
