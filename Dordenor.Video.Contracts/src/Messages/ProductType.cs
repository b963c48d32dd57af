/*
 * Kinds of product, such as TVOD, SVOD, offers, coupons and products outside OTT.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum ProductType
	{
		TVOD			= 1,
		SVOD			= 2,
		PlaybackTime	= 3,
		Offer			= 4,
		Coupon			= 5,
		Additional		= 6,
		NonOttProduct   = 7
	}
}
