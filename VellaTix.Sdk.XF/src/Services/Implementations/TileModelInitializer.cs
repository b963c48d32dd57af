/*
 * Copies layout settings onto a tile model: the image role always, and the tile width from an
 * application resource when a key is given, otherwise from the layout's own width.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Modules.Mobile.Tiles;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class TileModelInitializer : ITileModelInitializer
    {
        public void InitializeTileModel(IBaseTileModel tileModel, TileLayoutDescription layoutDescription)
        {
            tileModel.ImageRole = layoutDescription.ImageRole;

            var isWidthNotEmpty = !string.IsNullOrWhiteSpace(layoutDescription.TileWidthResourceKey);

            // The resource route wins whenever the key is non-blank and the resource exists with a
            // non-null value; the numeric fallback is then skipped, even if the cast fails.
            if (isWidthNotEmpty &&
                Application.Current.Resources.TryGetValue(layoutDescription.TileWidthResourceKey, out var widthValue)
                && widthValue != null)
            {
                try
                {
                    // Unboxing needs a boxed double; any other type, a boxed int included, throws,
                    // and the exception is swallowed, leaving TileWidth unchanged.
                    tileModel.TileWidth = (double)widthValue;
                }
                catch (System.InvalidCastException)
                {
                }
            }
            else if (layoutDescription.TileWidth > 0)
            {
                // A layout width of zero or below leaves TileWidth unchanged.
                tileModel.TileWidth = layoutDescription.TileWidth;
            }
        }
    }
}
