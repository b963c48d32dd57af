/*
 * Decides from version data which update action to take, and whether to clear the cache on an
 * update.
 */
using VellaTix.Sdk.Abstractions.Data;
using CheckVersionData = Dordenor.Sdk.Abstractions.Data.CheckVersionData;
using CheckVersionAction = Dordenor.Sdk.Abstractions.Data.CheckVersionAction;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAppUpdateService
    {
        CheckVersionAction CheckIfAppUpdatePageShouldBeDisplayed(CheckVersionData checkVersionData);
        bool ShouldClearCacheOnAppUpdate();
    }
}
