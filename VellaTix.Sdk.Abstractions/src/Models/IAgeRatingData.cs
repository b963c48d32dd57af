/*
 * An age rating that may be absent (null).
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAgeRatingData
    {
        int? AgeRating { get; set; }
    }
}
