/*
 * Page orientation values; Vertical is 0 and therefore the default.
 */
namespace Dordenor.Sdk.Abstractions.Definitions
{
	public enum PageOrientation
	{
		Vertical,
		Horizontal,
		Undefined
	}
}
