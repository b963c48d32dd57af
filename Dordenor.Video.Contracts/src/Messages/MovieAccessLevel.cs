/*
 * Levels of access to a movie, from CanPlay to Bought; 0 is not defined.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum MovieAccessLevel
	{
		CanPlay		= 1,
		CanAcquire	= 2,
		CanBuy		= 3,
		NotAvailable = 4,
		Bought = 5
	}
}
