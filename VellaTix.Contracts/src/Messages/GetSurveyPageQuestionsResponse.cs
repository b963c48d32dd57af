/*
 * Returns survey pages, each with an id, a title that is translated whenever it is read, and its
 * list of question results.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.ResourceStrings.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetSurveyPageQuestionsResponse : ServiceResponse
    {
        public List<PageQuestionResult> PageQuestionsResult { get; set; }
    }

    public class PageQuestionResult
    {
        private string title;
        public int Id { get; set; }
        public string Title
        {
            // The getter passes Translations, the key "Title" and the stored title to
            // TranslationHelper.Translate and returns the result.
            get => TranslationHelper.Translate(Translations, nameof(Title), title);
            set => title = value;
        }
        public TranslationDictionary Translations { get; set; }
        public List<QuestionResult> QuestionsResult { get; set; }
    }
}
