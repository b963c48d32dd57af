/*
 * Returns a SettingsMasterDetailIosPage instance.
 */
using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Services
{
    public interface IMasterDetailPageiOSService
    {
        SettingsMasterDetailIosPage GetMasterDetailPage();
    }
}
