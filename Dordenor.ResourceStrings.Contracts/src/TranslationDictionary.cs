using System.Collections.Generic;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// a Multi level dictionary
    /// The first mapping is mapping the translation language to second level mapping
    /// The second level is a mapping from the original key to the new translation key
    /// </summary>
    public class TranslationDictionary : Dictionary<string, Dictionary<string,string>>
    {
        /// <summary>
        /// Construct Empty Dictionary with set languages
        /// </summary>
        /// <param name="langauges">list of language</param>
        public TranslationDictionary (IEnumerable<string> langauges) 
        {
            // Each language starts with an empty inner map, so a lookup by language never misses
            // for the listed languages.
            foreach (var langauge in langauges)
            {
                // Dictionary.Add throws on a repeated language, so the input list must not hold
                // duplicates.
                Add(langauge, new Dictionary<string, string>());
            }
        }

        /// <summary>
        /// Construct Empty TranslationDictionary
        /// </summary>
        public TranslationDictionary()
        {

        }


        /// <summary>
        /// Converts a Dictionary&lt;string, Dictionary&lt;string,string&gt;&gt; to a TranslationDictionary
        /// </summary>
        /// <param name="source">The source dictionary</param>
        /// <returns></returns>
        public static TranslationDictionary FromDictionary(Dictionary<string, Dictionary<string,string>> source)
        {
            var newDictionary = new TranslationDictionary();
            // The inner dictionaries are added by reference, so changes made through the result
            // also show in the source.
            foreach (var keyvaluepair in source)
            {
                // A null source throws on enumeration; an empty source gives an empty
                // TranslationDictionary.
                newDictionary.Add(keyvaluepair.Key, keyvaluepair.Value);
            }
            return newDictionary;
        }
    }
}
