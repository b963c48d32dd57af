/*
 * Read-only screen height and width, in DIu and in pixels, plus DeviceDensity.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IScreenDimensionsManager
	{
		double ScreenHeightDIu { get; }
		
		double ScreenWidthDIu { get; }
		
		double ScreenWidthPx { get; }
		
		double ScreenHeightPx { get; }
		
		double DeviceDensity { get; }
	}
}
