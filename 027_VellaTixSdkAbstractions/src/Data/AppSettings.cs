using System;
using System.Reactive.Subjects;
using Newtonsoft.Json;
using VellaTix.Sdk.Abstractions.Definitions;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Settings read from the app's settings file; ApiHost changes go through UpdateApiHost so
    /// that HostChanged subscribers hear of them.
    /// </summary>
    public class AppSettings : IAppSettings
    {
        private readonly ISubject<string> hostChanged = new Subject<string>();

        [JsonConstructor]
        public AppSettings()
        {
        }

        [JsonProperty]
        public string Dsn { get; set; }

        [JsonProperty]
        public bool IgnoreBreadcrumbs { get; set; }

        [JsonProperty]
        public string OneSignalAppId { get; set; }

        [JsonProperty]
        public string ApplicationTag { get; set; }

        /// <summary>Language forced for the whole app ('pl-PL', 'de-DE', ...), if set.</summary>
        [JsonProperty]
        public string ForceCultureInfoLanguage { get; set; }

        /// <summary>Default language when not all languages are forced.</summary>
        [JsonProperty]
        public string DefaultCultureInfoLanguage { get; set; }

        [JsonProperty]
        public string CapSecretKey { get; set; }

        [JsonProperty]
        public string ApiHost { get; set; } = "http://api-stage.example/";

        [JsonProperty]
        public string AppName { get; set; } = "Belberel";

        [JsonProperty]
        public string AppVersion { get; set; } = "0.0.0.0";

        [JsonProperty]
        public string Environment { get; set; } = "dev";

        [JsonProperty]
        public string PingHostUrl { get; set; } = "google.com";

        [JsonProperty]
        public string CastAppId { get; set; } = "CC1AD845";

        /// <summary>Hot stream of hosts set after subscribing.</summary>
        public IObservable<string> HostChanged => hostChanged;

        public void UpdateApiHost(string apiHost)
        {
            ApiHost = apiHost;
            hostChanged.OnNext(apiHost);
        }
    }
}
