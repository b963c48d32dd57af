/*
 * Asynchronously updates an AssetPageModel from a CheckContentRightsResponse and passes a
 * forceReload flag.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.XF.Models;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface IBuyButtonModelUpdater
    {
        Task UpdateModelAsync(AssetPageModel model, CheckContentRightsResponse contentRights, bool forceReload);
    }
}
