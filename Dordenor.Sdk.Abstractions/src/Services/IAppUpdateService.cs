/*
 * Decides, from version-check data, which update action to take, and whether cache should be
 * cleared on an app update.
 */
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IAppUpdateService
    {
        CheckVersionAction CheckIfAppUpdatePageShouldBeDisplayed(CheckVersionData checkVersionData);
        bool ShouldClearChacheOnAppUpdate();
    }
}
