/*
 * Message payload returned to callers: an id, a title and text, an image URL, and a link URL with
 * its text.
 */
namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class MessageResult
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public string LinkUrl { get; set; }
        public string LinkText { get; set; }
    }
}
