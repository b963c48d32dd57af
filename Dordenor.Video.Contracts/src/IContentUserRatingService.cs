/*
 * User ratings of content: rate and unrate, read a content's overall rating, and read a single
 * user's rating, each through its own args and result pair.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IContentUserRatingService
  {
    RateContentResult RateContent(RateContentArgs args);

    UnrateContentResult UnrateContent(UnrateContentArgs args);

    GetContentRatingResult GetContentRating(GetContentRatingArgs args);

    GetUserContentRatingResult GetUserContentRating(GetUserContentRatingArgs args);
  }
}
