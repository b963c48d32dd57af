/*
 * Answer to a version check: an action, default title and text, help and shop links, a version and
 * an API URL override.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckVersionResponse : ServiceResponse
    {
        public CheckVersionResponseAction Action { get; set; }
        public string DefaultTitle { get; set; }
        public string DefaultText { get; set; }
        public string HelpUrl { get; set; }
        public string ShopUrl { get; set; }
        public string Version { get; set; }
        public string ApiUrlOverride { get; set; }
    }
}
