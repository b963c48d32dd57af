/*
 * Opens the device browser for a URI or for a screen route setting codename, with an analytics
 * screen codename, or opens the FAQ.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Threading.Tasks;

    public interface IExternalLinksService
    {
        Task OpenDeviceBrowserScreenAsync(Uri uri, string analiticsScreenCodename);

        Task OpenDeviceBrowserScreenAsync(string screenRouteSettingCodename, string analiticsScreenCodename);

        Task OpenFaqAsync();
    }
}
