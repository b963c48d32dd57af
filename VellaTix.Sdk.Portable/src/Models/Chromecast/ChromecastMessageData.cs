/*
 * Pairs a message string with the namespace it belongs to.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class ChromecastMessageData
    {
        public string Namespace { get; set; }
        public string Message { get; set; }
    }
}
