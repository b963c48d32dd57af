/*
 * Decides whether a list tile's extra image should be shown.
 */
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Services
{
    public interface IExtraTileImageVisibilityService
    {
        bool IsImageVisible(TalladexListTileModel model);
    }
}
