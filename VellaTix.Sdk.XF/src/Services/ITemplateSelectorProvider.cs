/*
 * Returns TemplateSelectorData for EPG, VOD and series assets. Only the VOD variant takes an
 * AssetPageModel.
 */
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services.Implementations;

namespace VellaTix.Sdk.XF.Services
{
    public interface ITemplateSelectorProvider
    {
        TemplateSelectorData GetTemplateSelectorDataForEpgAsset();
        TemplateSelectorData GetTemplateSelectorDataForVodAsset(AssetPageModel model);
        TemplateSelectorData GetTemplateSelectorDataForSeriesAsset();
    }
}
