/*
 * Getter methods for screen width and height, in DIu and in pixels.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IScreenDimensionsService
	{
		double GetScreenWidthDIu();

		double GetScreenHeightDIu();

		double GetScreenWidthPx();

		double GetScreenHeightPx();
	}
}
