/*
 * The player logo URL and the main logo URL, returned as Logotypes in SystemBootstrapResponse.
 */
namespace VellaTix.Contracts.Messages
{
    public class LogotypeResult
    {
        public string PlayerLogoUrl { get; set; }
        public string MainLogoUrl { get; set; }
    }
}
