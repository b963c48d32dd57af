/*
 * Groups read-write startup values such as version-check data and device permission; the using
 * alias makes CheckVersionData resolve to the Dordenor type.
 */
using VellaTix.Sdk.Abstractions.Data;
using CheckVersionData = Dordenor.Sdk.Abstractions.Data.CheckVersionData;

namespace VellaTix.Sdk.Abstractions.AppStart
{
    public interface IBootstrapData
    {
        CheckVersionData CheckVersionData { get; set; }
        string CookiePolicyCodename { get; set; }
        bool IsDeviceAllowed { get; set; }
        string DisplayMessage { get; set; }
        bool IsSuperUser { get; set; }
    }
}
