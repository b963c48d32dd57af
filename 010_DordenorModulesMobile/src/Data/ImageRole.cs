using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Modules.Mobile.Data
{
    /// <summary>
    /// Which kind of image a tile layout shows.
    /// </summary>
    public enum ImageRole
    {
        Photo,
        Poster,
        Mix
    }
}
