/*
 * Sort orders for movie lists, with values grouped by kind so related orders sit in the same
 * numeric range.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum MoviesOrder
	{
		Default						= 0,
		PublishDate					= 1,
		Title						= 2,
		Recommended					= 3,
		Year						= 4,
		/// <summary>
		/// PlayCount orders for day, week, month, year and total take the values 20 to 24.
		/// </summary>
		PlayCountDay				= 20,
		PlayCountWeek				= 21,
		PlayCountMonth				= 22,
		PlayCountYear				= 23,
		PlayCountTotal				= 24,
		/// <summary>
		/// Each GlobalPlayCount order is its PlayCount counterpart plus 10, for example
		/// GlobalPlayCountWeek is 31.
		/// </summary>
		GlobalPlayCountDay			= 30,
		GlobalPlayCountWeek			= 31,
		GlobalPlayCountMonth		= 32,
		GlobalPlayCountYear			= 33,
		GlobalPlayCountTotal		= 34,
		RelatedOrder				= 40,
		SearchScore					= 41,
		RelatedContentOrder			= 42,
		PlaylistIncludeOrder		= 43,
		CategoryName				= 44,
		CategoryOrder				= 45,
		CustomAttribute				= 46,
		Random						= 99
	}
}
