/*
 * A user's answer to a rate-this-app prompt, with NotRated as the default value 0.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum UserRateThisAppState
	{
		NotRated	= 0,
		Liked		= 1,
		MaybeLater	= 2,
		Disliked	= 3
	}
}
