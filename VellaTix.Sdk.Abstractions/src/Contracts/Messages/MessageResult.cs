/*
 * Holds a user message: its id, title, text, image, link with its label, cancel label and content.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MessageResult
    {
        public int Id { get; set; }

        public string Title { get; set; }
        public string Text { get; set; }

        public string ImageUrl { get; set; }

        public string LinkUrl { get; set; }

        public string LinkText { get; set; }

        public string CancelText { get; set; }

        public string Content { get; set; }
    }
}
