/*
 * How a subscription renews: not at all, locally or externally.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum RenewalType
	{
		None     = 0,
		Local    = 1,
		External = 2,
	}
}
