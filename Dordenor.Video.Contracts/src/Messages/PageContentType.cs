/*
 * Tells whether page content is a Page or a Slot; the default value 0 matches neither.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum PageContentType
	{
		Page	= 1,
		Slot	= 2
	}
}
