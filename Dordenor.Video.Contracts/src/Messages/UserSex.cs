/*
 * User sex values, with Male as the default value 0.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum UserSex
	{
		Male	= 0,
		Female	= 1
	}
}
