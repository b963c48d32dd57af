/*
 * Supplies the app's fixed settings by filling the inherited AppSettings properties in the
 * constructor.
 */
using System;
using Dordenor.Sdk.Abstractions.Data;

namespace Velrazo.Mobile
{
    public class VelrazoAppSettings : AppSettings
    {
        public VelrazoAppSettings()
        {
            ApiHost = "http://api.tvstreaming.example/";
            ApiVersion = "v1";
            // No configuration keys are requested. The value is an empty array, not null.
            AppConfigurationKeys = new string[] { };
            AppName = "Velrazo TV Online";
            AppVersion = "5.1.7.73";
            CapSecretKey = "CAP_SECRET_KEY";
            CastAppId = "CAST_APP_ID";
            // Sets the forced culture language to the ISO code pl, which is Polish.
            ForceCultureInfoLanguage = "pl";
            Dsn = "SENTRY_DSN";
            Environment = "prod";
        }
    }
}
