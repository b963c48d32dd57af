/*
 * Application settings: API host, app identity, keys, culture overrides and a push app id.
 * HostChanged is an observable stream of host strings, and UpdateApiHost takes a new host as a
 * method call beside the settable ApiHost.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Definitions
{
    public interface IAppSettings
    {
        string ApiHost { get; set; }
        IObservable<string> HostChanged { get; }
        string AppName { get; set; }
        string AppVersion { get; set; }
        string CapSecretKey{ get; set; }
        string Dsn { get; set; }
        string ForceCultureInfoLanguage { get; set; }
        string DefaultCultureInfoLanguage { get; set; }
        string OneSignalAppId { get; set; }

        void UpdateApiHost(string apiHost);
    }
}
