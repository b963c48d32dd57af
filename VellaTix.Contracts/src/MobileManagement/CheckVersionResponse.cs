using Dordenor.Common;

namespace Dordenor.Belberel.MobileManagement.Contracts.Messages
{
    /// <summary>
    /// Whether this app version may go on, should be updated or must be updated.
    /// </summary>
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

    public enum CheckVersionResponseAction
    {
        Ok = 1,
        Info,
        ForceUpdate,
    }
}
