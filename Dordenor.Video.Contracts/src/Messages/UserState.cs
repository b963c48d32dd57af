/*
 * User account states: Active, Blocked or Deleted; 0 is not defined.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum UserState
	{
		Active	= 1,
		Blocked	= 2,
		Deleted	= 3
	}
}
