/*
 * Pass/fail result of content generator validation; the constructor creates the message list
 * empty, so callers can append without a null check.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
    public class ContentGeneratorValidationResult
    {
        public bool Success { get; set; }
        public List<string> ValidationMessages { get; set; }

        public ContentGeneratorValidationResult()
        {
            ValidationMessages = new List<string>();
        }
    }
}
