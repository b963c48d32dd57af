/*
 * Assigns fixed production values to inherited AppSettings properties in the constructor, so every
 * new instance starts with the same configuration.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Portable
{
	/// <summary>
	/// App settings used for production.
	/// </summary>
	public class VellaTixAppSettings : AppSettings
	{
		public VellaTixAppSettings()
		{
			ApiHost = "http://api.app.streaming.example/";
			AppName = "DORVORA";
			AppVersion = "1.4.6.134";
			CapSecretKey = "<CAP_SECRET_KEY>";
			CastAppId = "<CAST_APP_ID>";
			// The default culture language is Greek, by its ISO 639-1 code.
			DefaultCultureInfoLanguage = "el";
			Dsn = "<SENTRY_DSN>";
			Environment = "prod";
			OneSignalAppId = "<ONESIGNAL_APP_ID>";
		}
	}
}
