/*
 * Sort orders for playlists: Default, by creation date, or by publish date.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum PlaylistOrder
	{
		Default		= 0,
		CreateDate	= 1,
		PublishDate	= 2
	}
}
