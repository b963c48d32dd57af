using Dordenor.Sdk.Abstractions.Data;

namespace Alrito.Play.Portable
{
    /// <summary>
    /// App settings of Alrito Play. Every value is fixed at construction; the culture code "en"
    /// forces English.
    /// </summary>
    public class AlritoPlayAppSettings : AppSettings
    {
        public AlritoPlayAppSettings()
        {
            ApiHost = "http://api.alritoplay.example/";
            AppName = "Alrito Play";
            AppVersion = "1.0.0.0";
            CapSecretKey = "CAP_SECRET_KEY";
            CastAppId = "CAST_APP_ID";
            ForceCultureInfoLanguage = "en";
            Dsn = "SENTRY_DSN";
            Environment = "prod";
            OneSignalAppId = "ONESIGNAL_APP_ID";
        }
    }
}
