/*
 * Returns the FairPlay certificate, stored as a Base64 string under a fixed settings key, exactly
 * as the settings manager gives it.
 */
namespace VellaTix.Sdk.XF.Services.Implementations
{
	using VellaTix.Sdk.Abstractions.Services;

	public class PlayerCertificateService : IPlayerCertificateService
	{
		private readonly ISettingsManager settingsManager;

		public PlayerCertificateService(ISettingsManager settingsManager)
		{
			this.settingsManager = settingsManager;
		}

		public string GetFairPlayCertificate()
		{
			return this.settingsManager.GetSetting<string>("Video.Protection.General.FairPlayCertificateBase64");
		}
	}
}
