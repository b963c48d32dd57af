/*
 * Content's adult flag and its optional age rating.
 */
namespace VellaTix.Sdk.Abstractions.Models.RestrictedContent
{
    public interface IRestrictedContentModel
    {
        bool IsAdultContent { get; set; }
        int? AgeRating { get; set; }
    }
}
