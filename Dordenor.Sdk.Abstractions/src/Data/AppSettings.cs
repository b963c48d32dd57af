using System;
using System.Reactive.Subjects;
using Dordenor.Sdk.Abstractions.Definitions;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Abstractions.Data
{
    public class AppSettings : IAppSettings
    {
        [JsonProperty]
        public string Dsn { get; set; }

        [JsonProperty]
        public bool IgnoreBreadcrumbs { get; set; }

        [JsonProperty]
        public string OneSignalAppId { get; set; }

        [JsonProperty]
        public string ApplicationTag { get; set; }

        /// <summary>
        /// Language of Application (in format 'pl-PL', 'de-DE', etc.). 
        /// Set value only when all languages should be forced
        /// </summary>
        [JsonProperty]
        public string ForceCultureInfoLanguage { get; set; }

        /// <summary>
        /// Default language of Application. 
        /// Set value only when not all languages should be forced 
        /// (in format 'pl-PL', 'de-DE', etc.)
        /// </summary>
        [JsonProperty]
        public string DefaultCultureInfoLanguage { get; set; }

        [JsonProperty]
        public string CapSecretKey { get; set; }

        [JsonProperty]
        public string ApiVersion { get; set; }

        [JsonProperty]
        public string[] AppConfigurationKeys { get; set; }

        [JsonProperty]
        public string ApiHost { get; set; } =
            "http://api-stage.example/";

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
		
		/// <summary>
		/// Hot stream: subscribers see only hosts set after they subscribe, and the current ApiHost
		/// is not replayed.
		/// </summary>
		public IObservable<string> HostChanged => hostChanged;

        private readonly ISubject<string> hostChanged =
            new Subject<string>();

        /// <summary>
        /// Marked for Json.NET, so property defaults apply first and values present in the JSON
        /// then overwrite them.
        /// </summary>
        [JsonConstructor]
        public AppSettings()
        {
        }

        public void UpdateApiHost(string apiHost)
        {
            // Assigned before notifying so subscribers reading ApiHost see the new value. Setting
            // ApiHost directly raises no notification.
            ApiHost = apiHost;
            
            hostChanged.OnNext(apiHost);
        }
    }
}
