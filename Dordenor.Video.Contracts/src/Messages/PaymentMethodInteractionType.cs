/*
 * Ways a payment method interacts with the user: Online, SMS, Free or External.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum PaymentMethodInteractionType
	{
		Online		= 1,
		SMS			= 2,
		Free		= 3,
		External    = 4
	}
}
