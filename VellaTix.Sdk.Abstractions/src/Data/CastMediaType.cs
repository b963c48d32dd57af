/*
 * Cast media kinds stored as int. The values are explicit and not in declaration order, so TvShow
 * is 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum CastMediaType : int
    {
        MediaTypeGeneric = 0,
        MediaTypeMovie = 1,
        MediaTypeMusicTrack = 3,
        MediaTypePhoto = 4,
        MediaTypeTvShow = 2,
        MediaTypeUser = 100
    }
}
