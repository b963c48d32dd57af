/*
 * Transaction states: New, Confirmed or Denied; 0 is not defined.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum TransactionState
	{
		New			= 1,
		Confirmed	= 2,
		Denied		= 3
	}
}
