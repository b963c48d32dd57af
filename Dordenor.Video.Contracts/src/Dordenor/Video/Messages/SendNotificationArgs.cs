/*
 * Request to notify one user with a message codename and its parameters, plus an optional title,
 * link and multiple-messages flag.
 */
namespace Dordenor.Video.Messages
{
    public class SendNotificationArgs
    {
        /// <summary>
        /// Called with no trailing arguments, params yields an empty array rather than null.
        /// </summary>
        public SendNotificationArgs(int userId, string codename, params object[] parameters)
        {
            UserId = userId;
            MessageCodename = codename;
            Parameters = parameters;
        }

        public string MessageCodename { get; set; }
        public int UserId { get; set; }
        public bool MultipleMessages { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public object[] Parameters { get; set; }
    }
}
