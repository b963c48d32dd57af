/*
 * Returns device measurements, with a separate call for the real measurements.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using Data;

    public interface IDeviceMeasurementsProvider
    {
        PlayerMeasurements GetDeviceMeasurements();
        PlayerMeasurements GetRealDeviceMeasurements();
    }
}
