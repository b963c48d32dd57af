/*
 * Flags for using the legacy Apple and Google in-app purchase handling.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class LegacyInAppConfig
    {
        public bool UseLegacyAppleInApps { get; set; }

        public bool UseLegacyGoogleInApps { get; set; }
    }
}
