/*
 * Declares one synchronous step that applies a layout description to a tile model.
 */
using VellaTix.Sdk.Abstractions.Models;
using Dordenor.Modules.Mobile.Tiles;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ITileModelInitializer
    {
        void InitializeTileModel(IBaseTileModel tileModel, TileLayoutDescription layoutDescription);
    }
}
