/*
 * Kinds of user token, such as auth, pre-auth, PlayReady and refresh.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum UserTokenType
	{
		Auth		= 0,
		PreAuth		= 1,
		PlayReady	= 2,
		Refresh		= 3
	}
}
