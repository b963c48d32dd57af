/*
 * Survey questions and their options. The question text, the additional text and each option's
 * text are stored raw and returned through TranslationHelper.Translate with that item's own
 * Translations. Each option is therefore translated from its own dictionary, not from the
 * question's.
 */
using Dordenor.ResourceStrings.Contracts;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class QuestionResult
    {
        public int Id { get; set; }
        private string text;
        public string Text 
        {
            get => TranslationHelper.Translate(Translations, nameof(Text), text);
            set => text = value;
        }
        public string QuestionType { get; set; }
        private string additionalText;
        public string AdditionalText 
        {
            get => TranslationHelper.Translate(Translations, nameof(AdditionalText), additionalText);
            set => additionalText = value;
        }
        public TranslationDictionary Translations { get; set; }

        /// <summary>
        /// Null unless it is set, because no list is created here.
        /// </summary>
        public List<QuestionOptionResult> QuestionOptionsResult { get; set; }
    }

    public class QuestionOptionResult
    {
        public int Id { get; set; }
        private string text;
        public string Text
        {
            get => TranslationHelper.Translate(Translations, nameof(Text), text);
            set => text = value;
        }
        public TranslationDictionary Translations { get; set; }
        /// <summary>
        /// Null when the option links to no recommendation profile.
        /// </summary>
        public int? RecommendationProfileId { get; set; }
    }
}
