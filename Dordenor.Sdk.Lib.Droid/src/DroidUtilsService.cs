/*
 * Android implementation of IDroidUtilsService that wraps a packed integer colour in an
 * Android.Graphics.Color.
 */
using Android.Graphics;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidUtilsService : IDroidUtilsService
    {
        public Color GetColorFromInteger(int color)
        {
            return new Color(color);
        }
    }
}
