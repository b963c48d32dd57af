/*
 * Reads the FairPlay certificate setting and returns the stored string as is. Nothing is decoded
 * or cached here, so each call asks the settings manager again.
 */
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PlayerCertificateService : IPlayerCertificateService
    {
        private readonly ISettingsManager settingsManager;

        public PlayerCertificateService(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public string GetFairPlayCertificate()
        {
            return settingsManager.GetSetting<string>("Video.Protection.General.FairPlayCertificateBase64");
        }
    }
}
