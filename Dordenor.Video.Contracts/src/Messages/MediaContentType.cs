/*
 * Tells whether media content is Video or Audio; the default value 0 matches neither.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum MediaContentType
	{
		Video	= 1,
		Audio	= 2
	}
}
