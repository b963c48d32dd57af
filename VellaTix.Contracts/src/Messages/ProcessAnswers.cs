/*
 * Submits a user's survey answers. Each answer gives its question type, the chosen value and a
 * profile id, and the response adds nothing beyond ServiceResponse.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class ProcessAnswersArgs : IUserArgs
    {
        public string Token { get; set; }
        public List<SurveyAnswer> SurveyAnswers { get; set; }
    }

    public class SurveyAnswer
    {
        public string QuestionType { get; set; }
        public string AnswerValue { get; set; }
        public int ProfileId { get; set; }
    }

    public class ProcessAnswersResponse : ServiceResponse
    {
    }
}
