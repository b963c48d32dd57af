/*
 * Lists options for content rating requests; None is 1, so the default value 0 matches no member.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum GetContentRatingFlags
	{
		None		= 1,
		Histogram	= 2
	}
}
