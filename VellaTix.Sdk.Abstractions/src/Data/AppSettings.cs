using VellaTix.Sdk.Abstractions.Definitions;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The VellaTix settings: Dordenor's AppSettings, with its UpdateApiHost and HostChanged,
    /// seen through VellaTix's IAppSettings.
    /// </summary>
    public class AppSettings : Dordenor.Sdk.Abstractions.Data.AppSettings, IAppSettings
    {
    }
}
