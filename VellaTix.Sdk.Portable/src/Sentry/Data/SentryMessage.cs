/*
 * Holds one immutable message string, and ToString returns it unchanged.
 */
namespace VellaTix.Sdk.Portable.Sentry.Data
{
    public class SentryMessage
    {
        public SentryMessage(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public override string ToString() => Message;
    }
}
