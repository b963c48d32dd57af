using System;

namespace Dordenor.Sdk.Abstractions.Definitions
{
	public interface IAppSettings
	{
		string ApiHost { get; set; }

		string AppName { get; set; }

		string AppVersion { get; set; }

		string CapSecretKey { get; set; }

		string Dsn { get; set; }

		/// <summary>
		/// Language of Application (in format 'pl-PL', 'de-DE', etc.). Set value only when all languages should be forced
		/// </summary>
		string ForceCultureInfoLanguage { get; set; }

		/// <summary>
		/// Default language of Application. Set value only when not all languages should be forced (in format 'pl-PL', 'de-DE', etc.)
		/// </summary>
		string DefaultCultureInfoLanguage { get; set; }

		/// <summary>
		/// In AppSettings, HostChanged emits only through UpdateApiHost; assigning ApiHost directly
		/// leaves subscribers unaware of the change.
		/// </summary>
		IObservable<string> HostChanged { get; }
		void UpdateApiHost(string apiHost);
	}
}
