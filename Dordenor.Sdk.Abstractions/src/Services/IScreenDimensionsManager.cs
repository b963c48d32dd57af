/*
 * Exposes screen height and width in device-independent units and in pixels, plus the device
 * density.
 */
namespace Dordenor.Sdk.Abstractions.Services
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
