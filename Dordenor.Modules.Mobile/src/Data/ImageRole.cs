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
        Mix,
        Icon,
        // The newer names of the photo and of the film poster.
        Photograph = Photo,
        ThumbFilmPoster = Poster
    }
}
