using Android.Graphics;

namespace Dordenor.Sdk.Lib.Droid.Services
{
    public interface IDroidUtilsService
    {
        /// <summary>
        /// The colour of a packed ARGB integer, as ContextCompat.GetColor returns it.
        /// </summary>
        Color GetColorFromInteger(int color);
    }
}
